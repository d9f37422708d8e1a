/*
 * Reads market rows: one by market code, null if none, every market, or only those with Active =
 * 1.
 */
using Misadex.Navision.PIM.Model;
using System.Linq;
using System.Collections.Generic;

namespace Misadex.Navision.PIM.Repositories
{
	public class MarketRepository : Repository
	{
		internal const string TableName = "[PIM Market]";
		protected override string ConnectionString { get { return "PIM"; } }

		internal Market this[string code] { get { return QueryInline<Market>("select * from [PIM Market] where [PIM Market Code] = {0}", code).FirstOrDefault(); } }

		internal List<Market> All()
		{
			return QueryInline<Market>("select * from [PIM Market]").ToList();
		}

		internal List<Market> AllActive()
		{
			return QueryInline<Market>("select * from [PIM Market] WHERE Active = 1").ToList();
		}
	}
}
