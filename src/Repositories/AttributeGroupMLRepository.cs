/*
 * Reads attribute group text rows from the PIM connection. Both queries pass their values through
 * {0} and {1} placeholders, which DataContext.ExecuteQuery sends as SQL parameters. The indexer
 * yields the first match, or null when there is none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Misadex.Navision.PIM.Model;

namespace Misadex.Navision.PIM.Repositories {
    public class AttributeGroupMLRepository : Repository {
        internal const string TableName = "[PIM Attribute Group ML]";

        protected override string ConnectionString { get { return "PIM"; } }

        internal AttributeGroupML this[string attributeGroupCode, string languageCode] { get {
                    return QueryInline<AttributeGroupML>(
                        "select * from [PIM Attribute Group ML]"
                        + " where [PIM Attribute Group Code] = {0} AND [PIM Language Code] = {1}",
                        attributeGroupCode, languageCode
                        ).FirstOrDefault();
                } }

        /// <summary>
        /// Returns every row for the language as a list, which is empty when nothing matches.
        /// </summary>
        public List<AttributeGroupML> AllLanguage(string language) {
            return QueryInline<AttributeGroupML>("select * from [PIM Attribute Group ML] WHERE [PIM Language Code]= {0}", language).ToList();
        }
    }
}
