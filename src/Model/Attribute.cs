using System.Data.Linq.Mapping;

namespace Misadex.Navision.PIM.Model
{
    /// <summary>
    /// Represents the Database Attribute Table
    /// </summary>
    [Table]
    public class Attribute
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
        /// <value>PIM Attribute Group Code</value>
        [Column(Name = "PIM Attribute Group Code", CanBeNull = false)]
        public string AttributeGroupCode{get;private set;}
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>System Name</value>
        [Column(Name = "System Name", CanBeNull = false)]
        public string SystemName{get;private set;}
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Data Type</value>
        [Column(Name = "Data Type", CanBeNull = false)]
        public string DataType{get;private set;}
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Length</value>
        [Column(Name = "Length", CanBeNull = false)]
        public int Length{get;private set;}
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Searchable</value>
        [Column(Name = "Searchable", CanBeNull = false)]
        public byte Searchable{get;private set;}
    }
}
