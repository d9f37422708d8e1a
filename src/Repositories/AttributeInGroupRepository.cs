/*
 * Reads attribute-to-group assignments from the PIM connection, each scoped to one group and one
 * market. All values go through numbered placeholders, which become SQL parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Misadex.Navision.PIM.Model;

namespace Misadex.Navision.PIM.Repositories {
    public class AttributeInGroupRepository : Repository {
        internal const string TableName = "[PIM Attribute In Group]";
        protected override string ConnectionString { get { return "PIM"; } }

        /// <summary>
        /// The lookup needs the attribute, group and market together, and it returns the first
        /// match or null when there is none.
        /// </summary>
        internal AttributeInGroup this[string attributeCode, string productGroupCode, string marketCode] { get {
                    return QueryInline<AttributeInGroup>(
                        "select * from [PIM Attribute In Group]"
                        + " where [PIM Attribute Code] = {0} AND [PIM Group Code] = {1} AND [PIM Market Code] = {2}",
                        attributeCode, productGroupCode, marketCode
                        ).FirstOrDefault();
                } }

        /// <summary>
        /// Lists every attribute assigned to the group in that market, returning an empty list when
        /// there are none.
        /// </summary>
        internal List<AttributeInGroup> AllProductGroup(string productGroupCode, string marketCode) {
            return QueryInline<AttributeInGroup>("select * from [PIM Attribute In Group] WHERE [PIM Group Code] = {0} AND [PIM Market Code] = {1}", productGroupCode, marketCode).ToList();
        }
    }
}
