using System;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Linq;
using Misadex.Navision.PIM.Repositories.Virtual;

namespace Misadex.Navision.PIM.Model.Virtual
{
    /// <summary>
    /// Represents the Database Catalogue Table
    /// </summary>
    [Serializable]
    [Table]
    public class Catalogue : SuperVirtual
    {
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>PIM Catalogue Code</value>
        [Column(Name = "PIM Catalogue Code", CanBeNull = false)]
        public string CatalogueCode { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>PIM Market Code</value>
        [Column(Name = "PIM Market Code", CanBeNull = false)]
        public string MarketCode { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>PIM Language Code</value>
        [Column(Name = "PIM Language Code", CanBeNull = false)]
        public string LanguageCode { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Catalogue Name</value>
        [Column(Name = "Catalogue Name", CanBeNull = false)]
        public string CatalogueName { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Description</value>
        [Column(Name = "Description", CanBeNull = false)]
        internal System.Data.Linq.Binary DescriptionBytes { get; set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Long Description</value>
        [Column(Name = "Long Description", CanBeNull = false)]
        internal System.Data.Linq.Binary LongDescriptionBytes { get; set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Comment</value>
        [Column(Name = "Comment", CanBeNull = false)]
        public string Comment { get; internal set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Active From</value>
        [Column(Name = "Active From", CanBeNull = false)]
        public DateTime ActiveFrom { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Active To</value>
        [Column(Name = "Active To", CanBeNull = false)]
        public DateTime ActiveTo { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Last Updated</value>
        [Column(Name = "Last Updated", CanBeNull = false)]
        public DateTime LastUpdated { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Last Updated By</value>
        [Column(Name = "Last Updated By", CanBeNull = false)]
        public string LastUpdatedBy { get; private set; }

        #region Calculated Properties

        /// <summary>
        /// The Catalogue description
        /// </summary>
        public string Description { get { return convertBytes(DescriptionBytes); } }

        /// <summary>
        /// The Catalogue long description
        /// </summary>
        public string LongDescription { get { return convertBytes(LongDescriptionBytes); } }
        #endregion

        #region Public Methods

        /// <summary>
        /// Returns a Catalogue from the Data Provider with the Provided Settings.
        /// </summary>
        /// <param name="catalogueCode">The Key</param>
        /// <param name="settings">The Configuration</param>
        /// <returns>a Catalogue</returns>
        /// <exception cref="PimException">If Catalogue is not found</exception>
        public static Catalogue Get(string catalogueCode, LoadSettings settings = null)
        {
            // When settings is null, the current global settings are used, and that getter throws
            // if none were ever set.
            var repo = new CatalogueRepository(settings ?? LoadSettings.Settings);
            var obj = repo.Get(catalogueCode);
            if (obj == null) throw new PimException("Catalogue with ID {0} not found in Market {1} with language {2}", catalogueCode, (settings ?? LoadSettings.Settings).MarketCode, (settings ?? LoadSettings.Settings).LanguageCode);
            // The lines must be loaded before buildTree, because both Root and Level read
            // CatalogueLines.
            obj.CatalogueLines = repo.GetLines(catalogueCode).ToList();
            // Root throws unless exactly one line has GroupLevel 0, so a catalogue with no root or
            // two roots fails here.
            obj.buildTree(obj.Root);
            return obj;
        }

        private void buildTree(CatalogueLine branch)
        {
            // The root's children are taken as every level-1 line, whatever its parent code.
            // Deeper levels are matched by both the level and the parent group code. For example,
            // a level-2 line belongs under a level-1 line only when its ParentGroupCode equals
            // that line's GroupCode.
            if (branch.Children == null) branch.Children = Level(branch.GroupLevel + 1).ToList();
            foreach (var line in branch.Children)
            {
                // Children are assigned before the recursive call, so the recursion skips its null
                // branch for them. Only level-1 children come out ordered by SortOrder; deeper
                // children keep the order of CatalogueLines.
                line.Children = CatalogueLines.Where(p => p.GroupLevel == line.GroupLevel + 1 && p.ParentGroupCode == line.GroupCode).ToList();
                line.Parent = branch;
                buildTree(line);
            }
        }
        #endregion

        #region Internal Properties
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>List of Lines</value>
        public List<CatalogueLine> CatalogueLines { get; private set; }

        /// <summary>
        /// Catalogue line identified by group code
        /// </summary>
        internal CatalogueLine this[string groupCode]
        {
            // The lookup uses the first match if group codes repeat. When none matches, the
            // exception is replaced by a PimException that names the catalogue and the group.
            get
            {
                try { return CatalogueLines.First(p => p.GroupCode == groupCode); }
                catch { throw new PimException("Catalogue {0} does not contain a group with code {1}", CatalogueCode, groupCode); }
            }
        }
        #endregion

        #region Catalogue Navigation

        /// <summary>
        /// Returns the Catalogue Root
        /// </summary>
        public CatalogueLine Root
        {
            // Single throws when there are no level-0 lines or more than one.
            get { return CatalogueLines.Single(p => p.GroupLevel == 0); }
        }

        /// <summary>
        /// Returns all the Groups in a specific level
        /// </summary>
        /// <param name="level">Level 1 or greater</param>
        /// <returns>a list of Groups in the requested level</returns>
        public IEnumerable<CatalogueLine> Level(int level)
        {
            // Level 0 is refused; the root is reached through Root instead.
            if (level < 1) throw new PimException("Level must be 1 or greated. Level {0} was requested on catalogue {1}", level, CatalogueCode);
            return CatalogueLines.Where(p => p.GroupLevel == level).OrderBy(p => p.SortOrder);
        }
        #endregion
    }
}
