/*
 * Reads attribute text rows from the PIM connection by attribute code, with or without a language
 * filter. Values pass through numbered placeholders, which ExecuteQuery sends as SQL parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Misadex.Navision.PIM.Model;

namespace Misadex.Navision.PIM.Repositories {
    public class AttributeMLRepository : Repository {
        internal const string TableName = "[PIM Attribute ML]";

        protected override string ConnectionString { get { return "PIM"; } }

        /// <summary>
        /// Returns the first row for the attribute and language, or null when there is none.
        /// </summary>
        internal AttributeML this[string attributeCode, string languageCode] { get {
                    return QueryInline<AttributeML>(
                        "select * from [PIM Attribute ML]"
                        + " where [PIM Attribute Code] = {0} AND [PIM Language Code] = {1}",
                        attributeCode, languageCode
                        ).FirstOrDefault();
                } }

        internal List<AttributeML> AllForAttribute(string attributeCode) {
            return QueryInline<AttributeML>("select * from [PIM Attribute ML] WHERE [PIM Attribute Code] = {0}", attributeCode).ToList();
        }
    }
}
