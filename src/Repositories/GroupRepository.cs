/*
 * Finds a group row by group and market code, returning the first match or null when the pair has
 * no row.
 */
using Misadex.Navision.PIM.Model;
using System.Linq;

namespace Misadex.Navision.PIM.Repositories
{
	public class GroupRepository : Repository
	{
		internal const string TableName = "[PIM Group]";
		protected override string ConnectionString { get { return "PIM"; } }

		internal Group this[string groupCode, string marketCode] { 
			get { return QueryInline<Group>("select * from [PIM Group] where [PIM Group Code] = {0} AND [PIM Market Code] = {1}", groupCode, marketCode).FirstOrDefault(); }
		}
	}
}
