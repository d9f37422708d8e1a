/*
 * Builds a full Product for the market, language, Webdata flag and limit date held in the
 * settings. Get calls GetInfo, GetAttributes, GetImages and GetVariants one after another, each a
 * stored procedure through Query, and fills the Product from their results. The settings are fixed
 * at construction and shared by every call.
 */
using Misadex.Navision.PIM.Model.Virtual;
using Misadex.Navision.PIM.Model;
using System.Linq;
using System.Collections.Generic;

namespace Misadex.Navision.PIM.Repositories.Virtual
{
    public class ProductRepository : Repository
    {
        private readonly LoadSettings _settings;
        protected override string ConnectionString { get { return "PIM"; } }

        public ProductRepository(LoadSettings settings = null)
        {
            _settings = settings ?? LoadSettings.Settings;
        }

        public Product Get(string productCode)
        {
            // GetInfo returns null when the product has no row for the configured market and
            // language. The check below turns that into an exception before any other query runs.
            var full = new Product { BaseInfo = GetInfo(productCode) };

            if (full.BaseInfo == null)
                throw new PimException("Product {0} not found in Market {1}, Language {2}", productCode, _settings.MarketCode, _settings.LanguageCode);

            // A non-empty MasterCode marks the product as a variant. Its master is then loaded
            // with the same settings.
            if (full.BaseInfo.MasterCode.Length > 0)
            {
                full.IsVariant = true;
                // MasterInfo stays null if the master has no row for this market and language.
                // Stager checks for that before using it.
                full.MasterInfo = GetInfo(full.BaseInfo.MasterCode);
            }

            full.setAttributes(GetAttributes(productCode));
            full.ImageRelations = GetImages(productCode);
            full.setVariants(GetVariants(productCode));
            // HasVariants is derived from ProductVariants after setVariants has run, so this line
            // must stay after the call above.
            full.HasVariants = full.ProductVariants.Any();
            return full;
        }

        internal IEnumerable<RawProductVariant> GetVariants(string productCode)
        {
            return Query<RawProductVariant>("ProductVariants Get", new
            {
                ProductCode = productCode,
                MarketCode = _settings.MarketCode,
                LanguageCode = _settings.LanguageCode,
                Webdata = _settings.Webdata,
                LimitDate = _settings.LimitDate
            });
        }

        internal List<PimImageRelation> GetImages(string productCode)
        {
            return Query<PimImageRelation>("ProductImages Get", new
            {
                ProductCode = productCode,
                MarketCode = _settings.MarketCode,
                LanguageCode = _settings.LanguageCode
            }).ToList();
        }

        /// <summary>
        /// The rows as Repository.Query returns them: the query has already run and its rows are listed.
        /// </summary>
        internal IEnumerable<RawAttributeNameValue> GetAttributes(string productCode)
        {
            return Query<RawAttributeNameValue>("AttributeNameValue Get", new
            {
                ProductCode = productCode,
                MarketCode = _settings.MarketCode,
                LanguageCode = _settings.LanguageCode
            });
        }

        /// <summary>
        /// Returns the first row, or null when the procedure returns nothing; Get relies on that
        /// null to raise its not-found error.
        /// </summary>
        internal ProductInfo GetInfo(string productCode)
        {
            return Query<ProductInfo>("ProductInfo Get", new
            {
                ProductCode = productCode,
                MarketCode = _settings.MarketCode,
                LanguageCode = _settings.LanguageCode,
                Webdata = _settings.Webdata,
                LimitDate = _settings.LimitDate
            }).FirstOrDefault();
        }

        /// <summary>
        /// Unlike GetInfo, this returns every product row the procedure yields for the group, with
        /// the same settings applied.
        /// </summary>
        internal IEnumerable<ProductInfo> GetFromGroup(string groupCode)
        {
            return Query<ProductInfo>("ProductInfo Group Get", new
            {
                GroupCode = groupCode,
                MarketCode = _settings.MarketCode,
                LanguageCode = _settings.LanguageCode,
                Webdata = _settings.Webdata,
                LimitDate = _settings.LimitDate
            });
        }
    }
}
