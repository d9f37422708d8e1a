using System.Data.Linq.Mapping;

namespace Misadex.Navision.PIM.Model
{
    /// <summary>
    /// Represents the Database AttributeInGroup Table
    /// </summary>
    [Table]
    public class AttributeInGroup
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
        /// <value>PIM Group Code</value>
        [Column(Name = "PIM Group Code", CanBeNull = false)]
        public string GroupCode{get;private set;}
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>PIM Market Code</value>
        [Column(Name = "PIM Market Code", CanBeNull = false)]
        public string MarketCode{get;private set;}
    }
}
