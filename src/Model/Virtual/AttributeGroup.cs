using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Linq;

namespace Misadex.Navision.PIM.Model.Virtual
{
    /// <summary>
    /// Represents the Database AttributeGroup Table
    /// </summary>
    [Table]
    public class AttributeGroup : SuperVirtual
    {
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Is From Master</value>
        [Column(Name = "Is From Master", CanBeNull = false)]
        internal bool IsFromMasterByte { get; set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>PIM Attribute Group Code</value>
        [Column(Name = "PIM Attribute Group Code", CanBeNull = false)]
        public string AttributeGroupCode { get; internal set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Attribute Group Name</value>
        [Column(Name = "Attribute Group Name", CanBeNull = false)]
        public string AttributeGroupName { get; internal set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Attribute Group Sort Order</value>
        [Column(Name = "Attribute Group Sort Order", CanBeNull = false)]
        public int AttributeGroupSortOrder { get; set; }
        #region Calculated Properties

        /// <summary>
        /// To indicate wheter or not these values are from the master product
        /// </summary>
        public bool IsFromMaster
        {
            get { return IsFromMasterByte; }
        }
        /// <summary>
        /// List of attributes
        /// </summary>
        public List<AttributeNameValue> AttributeNameValues { get; internal set; }

        #endregion

        #region Constructor
        /// <summary>
        /// The rows must all belong to one attribute group and the sequence must not be empty.
        /// First() throws on an empty sequence, and the group fields are taken from the first row
        /// only.
        /// </summary>
        internal AttributeGroup(IEnumerable<RawAttributeNameValue> rawAttributeNameValue)
        {
            // The input is materialised once so that First() and Select() do not enumerate a query
            // several times.
            var raw = rawAttributeNameValue.ToList();
            IsFromMasterByte = raw.First().IsFromMasterByte;
            AttributeGroupName = raw.First().AttributeGroupName;
            AttributeGroupSortOrder = raw.First().AttributeGroupSortOrder;
            AttributeGroupCode = raw.First().AttributeGroupCode;
            // Every row becomes one attribute in the order it arrives; no sorting or duplicate
            // removal is done here.
            AttributeNameValues = raw.Select(p => new AttributeNameValue
            {
                AttributeName = p.AttributeName,
                AttributeSortOrder = p.AttributeSortOrder,
                AttributeValue = p.AttributeValue,
                DescriptionBytes = p.DescriptionBytes,
                AttributeCode = p.AttributeCode,
                Measure = p.Measure
            }).ToList();
        }
        #endregion
    }
}
