using System.Data.Linq.Mapping;

namespace Misadex.Navision.PIM.Model
{
    /// <summary>
    /// Represents the Database AttributeOnProduct Table
    /// </summary>
    [Table]
    public class AttributeOnProduct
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
        /// <value>PIM Market Code</value>
        [Column(Name = "PIM Market Code", CanBeNull = false)]
        public string MarketCode{get;private set;}
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>PIM Language Code</value>
        [Column(Name = "PIM Language Code", CanBeNull = false)]
        public string LanguageCode{get;private set;}
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>PIM Product Code</value>
        [Column(Name = "PIM Product Code", CanBeNull = false)]
        public string ProductCode{get;private set;}
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Attribute Value</value>
        [Column(Name = "Attribute Value", CanBeNull = false)]
        public string AttributeValue{get;private set;}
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
