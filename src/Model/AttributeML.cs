using System.Data.Linq.Mapping;

namespace Misadex.Navision.PIM.Model
{
    /// <summary>
    /// Represents the Database AttributeML Table
    /// </summary>
    [Table]
    public class AttributeML
    {
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>PIM Attribute Code</value>
        [Column(Name = "PIM Attribute Code", IsPrimaryKey = true)]
        public string AttributeCode{get;private set;}
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>PIM Language Code</value>
        [Column(Name = "PIM Language Code", CanBeNull = false)]
        public string LanguageCode{get;private set;}
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Attribute Name</value>
        [Column(Name = "Attribute Name", CanBeNull = false)]
        public string AttributeName{get;private set;}
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Nav Summary</value>
        [Column(Name = "Nav Summary", CanBeNull = false)]
        public string NavSummary{get;private set;}
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Description</value>
        [Column(Name = "Description", CanBeNull = false)]
        public System.Data.Linq.Binary Description{get;private set;}
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Sort Order</value>
        [Column(Name = "Sort Order", CanBeNull = false)]
        public int SortOrder{get;private set;}
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Last Updated</value>
        [Column(Name = "Last Updated", CanBeNull = false)]
        public System.DateTime LastUpdated{get;private set;}
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Last Updated By</value>
        [Column(Name = "Last Updated By", CanBeNull = false)]
        public string LastUpdatedBy{get;private set;}
    }
}
