/*
 * Fetches a group's market and language text row by group, market and language code, giving null
 * when none exists. Stager relies on that null to skip groups.
 */
using Misadex.Navision.PIM.Model;
using System.Linq;

namespace Misadex.Navision.PIM.Repositories
{
	public class GroupMLRepository : Repository
	{
		internal const string TableName = "[PIM Group ML]";
		protected override string ConnectionString { get { return "PIM"; } }

		internal GroupML this[string groupCode, string marketCode, string languageCode] { 
			get { return QueryInline<GroupML>("select * from [PIM Group ML] where [PIM Group Code] = {0} AND [PIM Market Code] = {1} AND [PIM Language Code] = {2}", groupCode, marketCode, languageCode).FirstOrDefault(); }
		}
	}
}
