/*
 * Runs a company-specific product list procedure for one catalogue. The procedure name is the
 * company database name followed by "$Product List Get", so "Demo" calls "Demo$Product List Get".
 * MasterSearch checks its required inputs, then passes the optional filters with null replaced by
 * an empty string. The Webdata flag is sent as Rootdata, 1 for true and 0 for false.
 */
using System;
using Misadex.Navision.PIM.Model.Virtual;
using Misadex.Navision.PIM.Model;
using System.Linq;
using System.Collections.Generic;

namespace Misadex.Navision.PIM.Repositories.Virtual
{
    /// <summary>
    /// This class references to the stored procedure "Product List Get"
    /// </summary>
    public class ProductSearchRepository : Repository
    {
        protected override string ConnectionString { get { return "PIM"; } }

        public string CompanyDatabase { get; private set; }

        /// <summary>
        /// Cannot issue an empty contructor - you MUST supply a valid Company Database name
        /// </summary>
        private ProductSearchRepository()
        {
            throw new NotSupportedException("Company Database name must be provided");
        }

        public ProductSearchRepository(string companyDatabase)
        {
            CompanyDatabase = companyDatabase;            
        }

        public List<ProductSearchResult> MasterSearch(string catalogueCode, LoadSettings settings, string groupCode = null, string productCode = null,
            string searchTerm = null, string campaignCode = null, string customerNo = null, string currencyCode = null)
        {
            // The checks run in this order, so a null settings object is reported before any
            // market or language problem.
            if (string.IsNullOrWhiteSpace(catalogueCode)) throw new PimException("Catalogue Code must be set.");
            if (settings == null) throw new PimException("Settings must not be null.");
            if (string.IsNullOrWhiteSpace(settings.MarketCode)) throw new PimException("Market Code (in settings) must be set.");
            if (string.IsNullOrWhiteSpace(settings.LanguageCode)) throw new PimException("Language Code (in settings) must be set.");

            return Query<ProductSearchResult>(CompanyDatabase + "$Product List Get", new
            {
                CatalogueCode = catalogueCode,
                MarketCode = settings.MarketCode,
                LanguageCode = settings.LanguageCode,
                Rootdata = settings.Webdata ? 1 : 0,
                GroupCode = groupCode ?? "",
                ProductCode = productCode ?? "",
                Search = searchTerm ?? "",
                Campaigncode = campaignCode ?? "",
                CustomerNo = customerNo ?? "",
                Currency = currencyCode ?? ""
            }).ToList();
        }
    }
}
