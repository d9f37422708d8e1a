/*
 * Returns the product-in-group row for a group, product and market code, or null when the product
 * is not in that group for that market.
 */
using Misadex.Navision.PIM.Model;
using System.Linq;

namespace Misadex.Navision.PIM.Repositories
{
	public class ProductInGroupRepository : Repository
	{
		internal const string TableName = "[PIM Product In Group]";
		protected override string ConnectionString { get { return "PIM"; } }

		internal ProductInGroup this[string groupCode, string productCode, string marketCode] { 
			get { return QueryInline<ProductInGroup>("select * from [PIM Product In Group] where [PIM Group Code] = {0} AND [PIM Product Code] = {1} AND [PIM Market Code] = {2} ", groupCode, productCode, marketCode).FirstOrDefault(); }
		}
	}
}
