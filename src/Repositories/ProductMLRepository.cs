/*
 * Returns a product's market and language row, matched on product, market and language code, or
 * null when none is found.
 */
using Misadex.Navision.PIM.Model;
using System.Linq;

namespace Misadex.Navision.PIM.Repositories
{
	public class ProductMLRepository : Repository
	{
		internal const string TableName = "[PIM Product ML]";
		protected override string ConnectionString { get { return "PIM"; } }

		internal PimProductML this[string productCode, string marketCode, string languageCode] { 
			get { return QueryInline<PimProductML>("select * from [PIM Product ML] where [PIM Product Code] = {0} AND [PIM Market Code] = {1} AND [PIM Language Code] = {2}", productCode, marketCode, languageCode).FirstOrDefault(); }
		}
	}
}
