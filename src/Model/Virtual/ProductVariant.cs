using System;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Linq;

namespace Misadex.Navision.PIM.Model.Virtual
{
    /// <summary>
    /// Represents the Database ProductVariant Table
    /// </summary>
    [Table]
    public class ProductVariant : SuperVirtual
    {
        #region Mapped properties

        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>PIM Product Code</value>
        [Column(Name = "PIM Product Code", IsPrimaryKey = true)]
        public string ProductCode { get; private set; }

        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Product Name</value>
        [Column(Name = "Product Name", CanBeNull = false)]
        public string ProductName { get; private set; }

        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Description</value>
        [Column(Name = "Description", CanBeNull = false)]
        internal System.Data.Linq.Binary DescriptionBytes { get; private set; }
        #endregion

        #region Caluclated Properties
        /// <summary>
        /// Long text description of the product
        /// </summary>
        public string Description { get { return convertBytes(DescriptionBytes); } }
        /// <summary>
        /// Collection of attribute name and values
        /// </summary>
        public List<AttributeNameValue> AttributeNameValues { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// The rows must all describe one product and the sequence must not be empty. First()
        /// throws on an empty sequence, and the product fields come from the first row only.
        /// </summary>
        internal ProductVariant(IEnumerable<RawProductVariant> rawProductVariant)
        {
            // The input is materialised once so the query is not run again for each First() and
            // Select().
            var raw = rawProductVariant.ToList();
            ProductCode = raw.First().ProductCode;
            ProductName = raw.First().ProductName;
            // The product description is taken from the first row's DescriptionBytes, and the same
            // property is copied to every attribute below. Both therefore carry the same column
            // value from each row.
            DescriptionBytes = raw.First().DescriptionBytes;
            // Each row adds one attribute in the order it arrives, with no sorting or removal of
            // duplicates.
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

    /// <summary>
    /// Represents the Database AttributeNameValue Table
    /// </summary>
    [Table]
    internal class RawAttributeNameValue
    {
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Is From Master</value>
        [Column(Name = "Is From Master", CanBeNull = false)]
        internal bool IsFromMasterByte { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>PIM Attribute Group Code</value>
        [Column(Name = "PIM Attribute Group Code", CanBeNull = false)]
        public string AttributeGroupCode { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Attribute Group Name</value>
        [Column(Name = "Attribute Group Name", CanBeNull = false)]
        public string AttributeGroupName { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Attribute Group Sort Order</value>
        [Column(Name = "Attribute Group Sort Order", CanBeNull = false)]
        public int AttributeGroupSortOrder { get; set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>PIM Attribute Code</value>
        [Column(Name = "PIM Attribute Code", CanBeNull = false)]
        public string AttributeCode { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Attribute Name</value>
        [Column(Name = "Attribute Name", CanBeNull = false)]
        public string AttributeName { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Description</value>
        [Column(Name = "Description", CanBeNull = false)]
        internal System.Data.Linq.Binary DescriptionBytes { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Measure</value>
        [Column(Name = "Measure", CanBeNull = false)]
        public string Measure { get; private set; }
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
    }
}
