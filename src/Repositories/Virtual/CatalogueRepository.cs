/*
 * Loads catalogue data through named stored procedures. Market, language and limit date come from
 * the settings fixed at construction. Get also passes the Webdata flag, while GetLines and
 * GetGroupContent do not.
 */
using Misadex.Navision.PIM.Model.Virtual;
using Misadex.Navision.PIM.Model;
using System.Linq;
using System.Collections.Generic;

namespace Misadex.Navision.PIM.Repositories.Virtual
{
    public class CatalogueRepository : Repository
    {
        private readonly LoadSettings _settings;
        protected override string ConnectionString { get { return "PIM"; } }

        public CatalogueRepository(LoadSettings settings = null)
        {
            // When no settings are passed, the shared LoadSettings.Settings is used. Whatever
            // object is picked here stays in use for every later call on this instance.
            _settings = settings ?? LoadSettings.Settings;
        }

        internal IEnumerable<CatalogueLine> GetLines(string catalogueCode)
        {
            return Query<CatalogueLine>("Catalogue Lines Get", new
            {
                CatalogueCode = catalogueCode,
                MarketCode = _settings.MarketCode,
                LanguageCode = _settings.LanguageCode,
                LimitDate = _settings.LimitDate
            });
        }

        /// <summary>
        /// Returns null when the procedure yields no row, and the first row when it yields several.
        /// </summary>
        internal Catalogue Get(string catalogueCode)
        {
            return Query<Catalogue>("Catalogue Get", new
            {
                CatalogueCode = catalogueCode,
                MarketCode = _settings.MarketCode,
                LanguageCode = _settings.LanguageCode,
                Webdata = _settings.Webdata,
                LimitDate = _settings.LimitDate
            }).FirstOrDefault();
        }

        internal IEnumerable<ShortProduct> GetGroupContent(string groupCode)
        {
            return Query<ShortProduct>("Catalogue Group Content Get", new
                {
                    GroupCode = groupCode,
                    MarketCode = _settings.MarketCode,
                    LanguageCode = _settings.LanguageCode,
                    LimitDate = _settings.LimitDate
                });
        }
    }
}
