/*
 * Reads product master rows by product code or by the [System Name] column. Both lookups use
 * Single, so zero or several matching rows throw instead of returning null.
 */
using System;
using Misadex.Navision.PIM.Model;
using System.Linq;

namespace Misadex.Navision.PIM.Repositories
{
	public class PimProductRepository : Repository
	{
		internal const string TableName = "[PIM Product]";
		protected override string ConnectionString { get { return "PIM"; } }

		internal PimProduct this[string productCode] { 
			get { return QueryInline<PimProduct>("select * from [PIM Product] where [PIM Product Code] = {0}", productCode).Single(); } 
		}

	    /// <summary>
	    /// The item number is matched against [System Name], not the product code.
	    /// </summary>
	    public PimProduct GetItemNo(string itemNo)
	    {
	        try
	        {
	            return
	                QueryInline<PimProduct>("select * from [PIM Product] where [System Name] = {0}", itemNo).Single();
	        }
	        catch (Exception)
	        {
	            // Any exception from the query, including Single's for no rows or for several
	            // rows, is logged as this warning and rethrown unchanged.
	            Log.WarnFormat("Tried to load PIM Product for Item No {0}, but no data retrieved.", itemNo);
                throw;
	        }
	    }
	}
}
