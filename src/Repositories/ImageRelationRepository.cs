/*
 * Reads image relation rows, filtered by owning entity, by image or by image instance. The list
 * queries return an empty list when nothing matches, while GetInstance throws instead.
 */
using System;
using Misadex.Navision.PIM.Model;
using System.Linq;
using System.Collections.Generic;

namespace Misadex.Navision.PIM.Repositories
{
	public class ImageRelationRepository : Repository
	{
		internal const string TableName = "[PIM Image Relation]";
		protected override string ConnectionString { get { return "PIM"; } }
		
		internal List<PimImageRelation> AllForPimEntity(string sourceCode, PimImageRelation.PimEntity entity)
		{
			// The arguments are passed in a different order from the parameters: the entity, cast
			// to its integer value, fills [PIM Source] as {0}, and sourceCode fills [PIM Code] as
			// {1}.
			return QueryInline<PimImageRelation>("select * from [PIM Image Relation] WHERE [PIM Source] = {0} AND [PIM Code] = {1}", (int)entity, sourceCode).ToList();
		}

		/// <summary>
		/// This overload adds market and language as {2} and {3} to the same entity and code
		/// filter.
		/// </summary>
		internal List<PimImageRelation> AllForPimEntity(string sourceCode, PimImageRelation.PimEntity entity, string market, string language)
		{
			return QueryInline<PimImageRelation>("select * from [PIM Image Relation] WHERE [PIM Source] = {0} AND [PIM Code] = {1} AND [PIM Market Code] = {2} AND [PIM Language Code] = {3}", (int)entity, sourceCode, market, language).ToList();
		}

		internal List<PimImageRelation> AllForImage(Guid imageID, string imageTypeCode = null)
		{
			return QueryInline<PimImageRelation>("select * from [PIM Image Relation] WHERE [Image ID] = {0}", imageID).ToList();
		}

		public PimImageRelation GetInstance(Guid imageInstanceId)
		{
			// A missing relation throws a PimException carrying the instance id, unlike the other
			// lookups here, which return null or an empty list.
			var relation = QueryInline<PimImageRelation>("select * from [PIM Image Relation] WHERE [Image Instance ID] = {0}", imageInstanceId).FirstOrDefault();
			if (relation == null) throw new PimException("Image relation with instance id {0} was not found.", imageInstanceId);
			return relation;
		}
	}
}
