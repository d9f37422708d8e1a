using System.Data.Linq.Mapping;

namespace Misadex.Navision.PIM.Model
{
    /// <summary>
    /// Represents the Database AttributeGroup Table
    /// </summary>
    [Table]
    public class PimAttributeGroup
    {
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>PIM Attribute Group Code</value>
        [Column(Name = "PIM Attribute Group Code", IsPrimaryKey = true)]
        public string AttributeGroupCode{get;private set;}
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>System Name</value>
        [Column(Name = "System Name", CanBeNull = false)]
        public string SystemName{get;private set;}
    }
}
