/*
 * Looks up one attribute group by code on the PIM connection, passing the code as a SQL parameter
 * through the {0} placeholder. The indexer returns the first matching row, or null when none
 * exists.
 */
using System;
using System.Linq;
using Misadex.Navision.PIM.Model;

namespace Misadex.Navision.PIM.Repositories {
    public class AttributeGroupRepository : Repository {
        internal const string TableName = "[PIM Attribute Group]";

        protected override string ConnectionString { get { return "PIM"; } }

        internal PimAttributeGroup this[string attributeGroupCode] { get {
                    return QueryInline<PimAttributeGroup>(
                        "select * from [PIM Attribute Group]"
                        + " where [PIM Attribute Group Code] = {0}",
                        attributeGroupCode
                        ).FirstOrDefault();
                } }
    }
}
