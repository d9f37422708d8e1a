using System.Data.Linq.Mapping;

namespace Misadex.Navision.PIM.Model
{
    /// <summary>
    /// Represents the Database Group Table
    /// </summary>
    [Table]
    public class Group
    {
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>PIM Group Code</value>
        [Column(Name = "PIM Group Code", IsPrimaryKey = true)]
        public string GroupCode{get;private set;}
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>PIM Market Code</value>
        [Column(Name = "PIM Market Code", CanBeNull = false)]
        public string MarketCode{get;private set;}
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>PIM Parent Group Code</value>
        [Column(Name = "PIM Parent Group Code", CanBeNull = false)]
        public string ParentGroupCode{get;private set;}
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>System Name</value>
        [Column(Name = "System Name", CanBeNull = false)]
        public string SystemName{get;private set;}
    }
}
