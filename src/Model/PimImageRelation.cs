/*
 * Maps one image-relation row, which links an image instance to a PIM code together with market,
 * language, image type, sort order, size, crop and audit columns. PimProductML passes the nested
 * PimEntity enum to ImageRelationRepository.AllForPimEntity to say which kind of entity a code
 * belongs to. Rows are filled by column name through private setters, so every listed column must
 * appear in the query's result set.
 */
using System;
using System.Data.Linq.Mapping;

namespace Misadex.Navision.PIM.Model {
    [Table()]
    public class PimImageRelation {

        /// <summary>
        /// This is internal, so only this assembly sees it, and the column is materialized as a
        /// bool.
        /// </summary>
        [Column(Name = "Is From Master", CanBeNull = false)]
        internal bool IsFromMasterByte { get; private set; }

        [Column(Name = "Image ID", CanBeNull = false)]
        public Guid ImageID { get; private set; }

        [Column(Name = "Image Instance ID", CanBeNull = false)]
        public Guid ImageInstanceID { get; private set; }

        [Column(Name = "PIM Source", CanBeNull = false)]
        public int Source { get; private set; }

        [Column(Name = "PIM Code", CanBeNull = false)]
        public string Code { get; private set; }

        [Column(Name = "PIM Market Code", CanBeNull = false)]
        public string MarketCode { get; private set; }

        [Column(Name = "PIM Language Code", CanBeNull = false)]
        public string LanguageCode { get; private set; }

        [Column(Name = "PIM Image Type Code", CanBeNull = false)]
        public string ImageTypeCode { get; private set; }

        [Column(Name = "Sort Order", CanBeNull = false)]
        public int SortOrder { get; private set; }

        [Column(Name = "File Name", CanBeNull = false)]
        public string FileName { get; private set; }

        [Column(Name = "Description", CanBeNull = false)]
        public string Description { get; private set; }

        [Column(Name = "Tooltip", CanBeNull = false)]
        public string Tooltip { get; private set; }

        [Column(Name = "Width", CanBeNull = false)]
        public int Width { get; private set; }

        [Column(Name = "Height", CanBeNull = false)]
        public int Height { get; private set; }

        /// <summary>
        /// The four crop values are plain ints, and nothing here checks them against Width or
        /// Height.
        /// </summary>
        [Column(Name = "Crop Top", CanBeNull = false)]
        public int CropTop { get; private set; }

        [Column(Name = "Crop Left", CanBeNull = false)]
        public int CropLeft { get; private set; }

        [Column(Name = "Crop Bottom", CanBeNull = false)]
        public int CropBottom { get; private set; }

        [Column(Name = "Crop Right", CanBeNull = false)]
        public int CropRight { get; private set; }

        [Column(Name = "Last Updated", CanBeNull = false)]
        public DateTime LastUpdated { get; private set; }

        [Column(Name = "Last Updated By", CanBeNull = false)]
        public string LastUpdatedBy { get; private set; }

        [Column(Name = "Resolution", CanBeNull = false)]
        public int Resolution { get; private set; }

        /// <summary>
        /// Members take the implicit values 0 through 7 in declaration order, so inserting or
        /// reordering members changes their numeric values wherever they are converted to int.
        /// </summary>
        public enum PimEntity {
            Market,
            Language,
            Product,
            Group,
            Attribute,
            AttributeGroup,
            Catalogue,
            Manufacturer
        }

    }
}
