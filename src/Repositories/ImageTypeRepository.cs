/*
 * Reads image type definitions, either one by its type code or all of them. The single lookup
 * gives null for an unknown code.
 */
using System;
using Misadex.Navision.PIM.Model;
using System.Linq;
using System.Collections.Generic;

namespace Misadex.Navision.PIM.Repositories
{
	public class ImageTypeRepository : Repository
	{
		internal const string TableName = "[PIM Image Type]";
		protected override string ConnectionString { get { return "PIM"; } }

		internal ImageType this[string imageTypeCode] { get { return QueryInline<ImageType>("select * from [PIM Image Type] where [PIM Image Type Code] = {0}", imageTypeCode).FirstOrDefault(); } }

		internal List<ImageType> All()
		{
			return QueryInline<ImageType>("select * from [PIM Image Type]").ToList();
		}
	}
}
