/*
 * Reads language rows: one by code, which gives null when the code is unknown, all rows, or only
 * those whose Active column equals 1.
 */
using Misadex.Navision.PIM.Model;
using System.Linq;
using System.Collections.Generic;

namespace Misadex.Navision.PIM.Repositories
{
	public class LanguageRepository : Repository
	{
		internal const string TableName = "[PIM Language]";
		protected override string ConnectionString { get { return "PIM"; } }

		internal Language this[string code] { get { return QueryInline<Language>("select * from [PIM Language] where [PIM Language Code] = {0}", code).FirstOrDefault(); } }

		internal List<Language> All()
		{
			return QueryInline<Language>("select * from [PIM Language]").ToList();
		}

		internal List<Language> AllActive()
		{
			// Rows whose Active column is anything other than 1 are left out of this list but
			// still returned by All.
			return QueryInline<Language>("select * from [PIM Language] WHERE Active = 1").ToList();
		}
	}
}
