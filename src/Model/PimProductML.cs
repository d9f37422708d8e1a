/*
 * Maps a product's market- and language-specific text row, decodes its binary description columns
 * into strings, and loads its image relations on demand. Each description property decodes again
 * on every read through convertBytes, and each image method runs a fresh repository query, so
 * nothing is cached. IsActiveAt applies the same date-window rule as GroupML.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.SqlTypes;
using Misadex.Navision.PIM.Repositories;

namespace Misadex.Navision.PIM.Model {
    [Table()]
    public class PimProductML {
        [Column(Name = "PIM Product Code", IsPrimaryKey = true)]
        public string ProductCode { get; private set; }

        [Column(Name = "PIM Market Code", CanBeNull = false)]
        public string MarketCode { get; private set; }

        [Column(Name = "PIM Language Code", CanBeNull = false)]
        public string LanguageCode { get; private set; }

        [Column(Name = "Product Name", CanBeNull = false)]
        public string ProductName { get; private set; }

        [Column(Name = "Nav Summary", CanBeNull = false)]
        public string NavSummary { get; private set; }

        /// <summary>
        /// These four Binary columns are decoded by convertBytes, so callers normally read the
        /// matching string properties below.
        /// </summary>
        [Column(Name = "Description", CanBeNull = false)]
        public Binary DescriptionBytes { get; private set; }

        [Column(Name = "Long Description", CanBeNull = false)]
        public Binary LongDescriptionBytes { get; private set; }

        [Column(Name = "Description Web", CanBeNull = false)]
        public Binary DescriptionWebBytes { get; private set; }

        [Column(Name = "Long Description Web", CanBeNull = false)]
        public Binary LongDescriptionWebBytes { get; private set; }

        [Column(Name = "Comment", CanBeNull = false)]
        public string Comment { get; private set; }

        [Column(Name = "Active From", CanBeNull = false)]
        public DateTime ActiveFrom { get; private set; }

        [Column(Name = "Active To", CanBeNull = false)]
        public DateTime ActiveTo { get; private set; }

        [Column(Name = "Substituted By", CanBeNull = false)]
        public string SubstitutedBy { get; private set; }

        [Column(Name = "Last Updated", CanBeNull = false)]
        public DateTime LastUpdated { get; private set; }

        [Column(Name = "Last Updated By", CanBeNull = false)]
        public string LastUpdatedBy { get; private set; }

        /// <summary>
        /// Description reads DescriptionBytes, while the Web variants read the separate web
        /// columns.
        /// </summary>
        public string Description { get { 
                return convertBytes(DescriptionBytes);
            }
        }

        public string LongDescription { get {
                return convertBytes(LongDescriptionBytes);
            }
        }

        public string DescriptionWeb { get {
                return convertBytes(DescriptionWebBytes);
            }
        }

        public string LongDescriptionWeb { get {
                return convertBytes(LongDescriptionWebBytes);
            }
        }

        /// <summary>
        /// Null or zero-length input gives string.Empty; anything else is decoded as little-endian
        /// UTF-16. For example, the bytes 0x48 0x00 0x69 0x00 give "Hi".
        /// </summary>
        private static string convertBytes(Binary bytes) {
            if(bytes == null || bytes.Length == 0) {
                return string.Empty;
            }
            return System.Text.Encoding.Unicode.GetString(bytes.ToArray());
        }

        /// <summary>
        /// This passes only the product code and the entity kind. GetSpecificImages passes the same
        /// two values and also narrows by this row's market and language.
        /// </summary>
        public List<PimImageRelation> GetAllImages() {
            var r = new ImageRelationRepository();
            return r.AllForPimEntity(ProductCode, PimImageRelation.PimEntity.Product);
        }

        public List<PimImageRelation> GetSpecificImages() {
            var r = new ImageRelationRepository();
            return r.AllForPimEntity(ProductCode, PimImageRelation.PimEntity.Product, MarketCode, LanguageCode);
        }

        /// <summary>
        /// A bound is ignored when its year is not after the year of SqlDateTime.MinValue;
        /// otherwise today must lie within ActiveFrom to ActiveTo, inclusive. Example: an unset
        /// ActiveFrom with an ActiveTo earlier than today returns false.
        /// </summary>
        public bool IsActiveAt(DateTime today) {
            if(ActiveFrom.Year > SqlDateTime.MinValue.Value.Year && ActiveFrom > today) {
                 return false;
            }
            if(ActiveTo.Year > SqlDateTime.MinValue.Value.Year && ActiveTo < today) {
                 return false;
            }
            return true;
        }
    }
}
