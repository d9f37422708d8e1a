/*
 * Looks up one attribute row by its attribute code, giving null when none matches and the first
 * row otherwise.
 */
using Misadex.Navision.PIM.Model;
using System.Linq;

namespace Misadex.Navision.PIM.Repositories
{
	public class AttributeRepository : Repository
	{
		internal const string TableName = "[PIM Attribute]";
		protected override string ConnectionString { get { return "PIM"; } }

		internal Attribute this[string attributeCode] { 
			get { return QueryInline<Attribute>("select * from [PIM Attribute] where [PIM Attribute Code] = {0}", attributeCode).FirstOrDefault(); }
		}
	}
}
