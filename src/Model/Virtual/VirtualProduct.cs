/*
 * Assembles a product view from a base info record and an optional master info record, and adds
 * grouped attributes, image relations and variants. Info merges the two records once and caches
 * the result. Attribute and variant rows arrive flat, and setAttributes and setVariants group them
 * into objects; only this assembly can call those two methods. RawProductVariant is the flat row
 * shape that variants are built from.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;

namespace Misadex.Navision.PIM.Model.Virtual {
    public class Product {
        public ProductInfo BaseInfo { get; internal set; }
        public ProductInfo MasterInfo { get; internal set; }

        private ProductInfo _info;
        /// <summary>
        /// The result is computed on the first read and cached, so a BaseInfo or MasterInfo set
        /// after that read has no effect. Without a master, the base instance itself is returned;
        /// with a master, a clone of BaseInfo is filled field by field.
        /// </summary>
        public ProductInfo Info { get {
            if(_info == null) {
                if(MasterInfo == null) {
                    _info = BaseInfo;
                } else {
                    _info = SuperVirtual.Clone(BaseInfo);
                    // Blank or whitespace text and zero-length byte fields take the master's
                    // value, while any non-empty base value is kept. The byte fields must be
                    // non-null here, because Length is read directly.
                    if(string.IsNullOrWhiteSpace(_info.Comment)) {
                        _info.Comment = MasterInfo.Comment;
                    }
                    if(string.IsNullOrWhiteSpace(_info.ManufacturerCode)) {
                        _info.ManufacturerCode = MasterInfo.ManufacturerCode;
                    }
                    if(_info.DescriptionBytes.Length == 0) {
                       _info.DescriptionBytes = MasterInfo.DescriptionBytes;
                    }
                    if(_info.LongDescriptionBytes.Length == 0) {
                       _info.LongDescriptionBytes = MasterInfo.LongDescriptionBytes;
                    }
                    if(_info.DescriptionWebBytes.Length == 0) {
                       _info.DescriptionWebBytes = MasterInfo.DescriptionWebBytes;
                    }
                    if(_info.LongDescriptionWebBytes.Length == 0) {
                       _info.LongDescriptionWebBytes = MasterInfo.LongDescriptionWebBytes;
                    }
                }
            }
            return _info;
        } }

        public List<AttributeGroup> AttributeGroups { get; protected set; }
        public List<PimImageRelation> ImageRelations { get; set; }
        public List<ProductVariant> ProductVariants { get; set; }
        /// <summary>
        /// Groups flat attribute rows by AttributeGroupCode into one AttributeGroup per code, in
        /// the order each code first appears. For example, rows for codes A, B, A give group A and
        /// then group B.
        /// </summary>
        internal void setAttributes(IEnumerable<RawAttributeNameValue> value) {
            AttributeGroups =
                    (from a in value
                        group a by a.AttributeGroupCode into g
                        select new AttributeGroup(g)).ToList();
        }

        /// <summary>
        /// Each variant's product code becomes one ProductVariant built from all of its rows,
        /// because each raw row carries only one attribute value.
        /// </summary>
        internal void setVariants(IEnumerable<RawProductVariant> value) {
            ProductVariants = 
                (from a in value
                group a by a.ProductCode into g
                select new ProductVariant(g)).ToList();
        }

        public bool IsVariant { get; internal set; }
        public bool HasVariants { get; internal set; }

        internal Product() {

        }
    }

    /// <summary>
    /// There is one row per variant and attribute pair, so a variant with three attributes arrives
    /// as three rows that share a ProductCode.
    /// </summary>
    [Table()]
    internal class RawProductVariant {
        [Column(Name = "PIM Product Code", CanBeNull = false)]
        public string ProductCode { get; private set; }

        [Column(Name = "Product Name", CanBeNull = false)]
        public string ProductName { get; private set; }

        [Column(Name = "Description", CanBeNull = false)]
        internal Binary DescriptionBytes { get; private set; }

        [Column(Name = "Long Description", CanBeNull = false)]
        internal Binary LongDescriptionBytes { get; set; }

        [Column(Name = "Description Web", CanBeNull = false)]
        internal Binary DescriptionWebBytes { get; set; }

        [Column(Name = "Long Description Web", CanBeNull = false)]
        internal Binary LongDescriptionWebBytes { get; set; }

        [Column(Name = "PIM Attribute Group Code", CanBeNull = false)]
        public string AttributeGroupCode { get; private set; }

        [Column(Name = "PIM Attribute Code", CanBeNull = false)]
        public string AttributeCode { get; private set; }

        [Column(Name = "Attribute Name", CanBeNull = false)]
        public string AttributeName { get; private set; }

        [Column(Name = "Measure", CanBeNull = false)]
        public string Measure { get; private set; }

        [Column(Name = "Sort Order", CanBeNull = false)]
        public int AttributeSortOrder { get; set; }

        [Column(Name = "Attribute Value", CanBeNull = false)]
        public string AttributeValue { get; set; }
    }
}
