using System.Data.Linq.Mapping;

namespace Misadex.Navision.PIM.Model.Virtual
{
    /// <summary>
    /// Represents the Database AttributeNameValue Table
    /// </summary>
    [Table]
    public class AttributeNameValue : SuperVirtual
    {
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>PIM Attribute Code</value>
        [Column(Name = "PIM Attribute Code", CanBeNull = false)]
        public string AttributeCode { get; internal set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Attribute Name</value>
        [Column(Name = "Attribute Name", CanBeNull = false)]
        public string AttributeName { get; internal set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Description</value>
        [Column(Name = "Description", CanBeNull = false)]
        internal System.Data.Linq.Binary DescriptionBytes { get; set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Measure</value>
        [Column(Name = "Measure", CanBeNull = false)]
        public string Measure { get; internal set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Attribute Sort Order</value>
        [Column(Name = "Attribute Sort Order", CanBeNull = false)]
        public int AttributeSortOrder { get; set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Attribute Value</value>
        [Column(Name = "Attribute Value", CanBeNull = false)]
        public string AttributeValue { get; set; }

        /// <summary>
        /// Long text description of the attribute
        /// </summary>
        public string Description { get { return convertBytes(DescriptionBytes); } }
    }
}
