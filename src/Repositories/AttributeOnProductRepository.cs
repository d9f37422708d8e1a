/*
 * Returns the single attribute-on-product row for a given attribute, market, language and product
 * code through the base QueryInline, or null when no row matches.
 */
using System;
using Misadex.Navision.PIM.Model;
using System.Linq;

namespace Misadex.Navision.PIM.Repositories
{
	public class AttributeOnProductRepository : Repository
	{
		internal const string TableName = "[PIM Attribute On Product]";
		protected override string ConnectionString { get { return "PIM"; } }

		internal AttributeOnProduct this[string attributeCode, string marketCode, string languageCode, string productCode] { 
			// The four arguments fill {0} to {3} in the order the columns appear in the WHERE
			// clause.
			get { return QueryInline<AttributeOnProduct>("select * from [PIM Attribute On Product] where [PIM Attribute Code] = {0} AND [PIM Market Code] = {1} AND [PIM Language Code] = {2} AND [PIM Product Code] = {3}", attributeCode, marketCode, languageCode, productCode).FirstOrDefault(); }
		}
	}
}
