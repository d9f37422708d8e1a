using System;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Linq;
using Misadex.Navision.PIM.Repositories.Virtual;

namespace Misadex.Navision.PIM.Model.Virtual
{
    /// <summary>
    /// Represents the Database CatalogueLine Table
    /// </summary>
    [Table]
    public class CatalogueLine : SuperVirtual
    {
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>PIM Catalogue Code</value>
        [Column(Name = "PIM Catalogue Code", CanBeNull = false)]
        public string CatalogueCode { get; internal set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Group Level</value>
        [Column(Name = "Group Level", CanBeNull = false)]
        public int GroupLevel { get; set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>PIM Parent Group Code</value>
        [Column(Name = "PIM Parent Group Code", CanBeNull = false)]
        public string ParentGroupCode { get; internal set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>PIM Group Code</value>
        [Column(Name = "PIM Group Code", CanBeNull = false)]
        public string GroupCode { get; internal set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Group Name</value>
        [Column(Name = "Group Name", CanBeNull = false)]
        public string GroupName { get; internal set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Sort Order</value>
        [Column(Name = "Sort Order", CanBeNull = false)]
        public int SortOrder { get; set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Products</value>
        [Column(Name = "Products", CanBeNull = false)]
        public int QtyProducts { get; set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Image ID</value>
        [Column(Name = "Image ID", CanBeNull = false)]
        public Guid ImageID { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Image Instance ID</value>
        [Column(Name = "Image Instance ID", CanBeNull = false)]
        public Guid ImageInstanceID { get; private set; }

        #region Calculated Properties
        /// <summary>
        /// Reference to the Parent line
        /// </summary>
        public CatalogueLine Parent { get; internal set; }
        /// <summary>
        /// Collection of Child lines
        /// </summary>
        public List<CatalogueLine> Children { get; internal set; }
        #endregion

        #region Navigation methods

        /// <summary>
        /// Returns all products belonging to this line in the Catalogue
        /// </summary>
        /// <param name="settings">The Configuration to use</param>
        /// <returns>a List of products</returns>
        public List<ShortProduct> GetContent(LoadSettings settings=null)
        {
            return GetContent(GroupCode, settings);
        }

        /// <summary>
        /// Returns all products belonging to a group within a Catalogue
        /// </summary>
        /// <param name="groupCode">The Group Identifier</param>
        /// <param name="settings">The Configuration to use</param>
        /// <returns>a List of products</returns>
        public static List<ShortProduct> GetContent(string groupCode, LoadSettings settings = null)
        {
            // The repository gets settings exactly as passed, possibly null. Only the error
            // message falls back to the global settings.
            var repo = new CatalogueRepository(settings);
            var obj = repo.GetGroupContent(groupCode);
            // A null result means the group was not found, which is different from a found group
            // that has no products.
            if (obj == null) throw new PimException("Group with ID {0} not found in Market {1} with language {2}", groupCode, (settings ?? LoadSettings.Settings).MarketCode, (settings ?? LoadSettings.Settings).LanguageCode);
            return obj.ToList();
        }

        /// <summary>
        /// Returns all the full products belonging to this line in the Catalogue
        /// </summary>
        /// <param name="settings">The Configuration to use</param>
        /// <returns>a List of products</returns>
        public List<Product> GetContentFull(LoadSettings settings=null)
        {
            return GetContentFull(GroupCode, settings);
        }

        /// <summary>
        /// Returns all the full products belonging to a group within a Catalogue
        /// </summary>
        /// <param name="groupCode">The Group Identifier</param>
        /// <param name="settings">The Configuration to use</param>
        /// <returns>a List of products</returns>
        public static List<Product> GetContentFull(string groupCode, LoadSettings settings = null)
        {
            var shortProducts = GetContent(groupCode, settings);
            var repository = new ProductRepository(settings);
            // One repository call is made per product, in the same order as the short list.
            // Nothing here removes null results from that list.
            return shortProducts.Select(shortProduct => repository.Get(shortProduct.ProductCode)).ToList();
        }
        #endregion
    }
}
