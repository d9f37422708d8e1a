/*
 * Maps a compact product row for LINQ to SQL and is marked Serializable. SortOrder and QtyVariants
 * have public setters, while the other columns can only be set during materialization.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Misadex.Navision.PIM.Model.Virtual {
    [Serializable]
    [Table()]
    public class ShortProduct : SuperVirtual {
        [Column(Name = "PIM Product Code", IsPrimaryKey = true)]
        public string ProductCode { get; private set; }

        [Column(Name = "Product Name", CanBeNull = false)]
        public string ProductName { get; private set; }

        [Column(Name = "Sort Order", CanBeNull = false)]
        public int SortOrder { get; set; }

        /// <summary>
        /// This property is filled from the "Variants" column, so result sets must use that column
        /// name rather than the property name.
        /// </summary>
        [Column(Name = "Variants", CanBeNull = false)]
        public int QtyVariants { get; set; }

        [Column(Name="PIM Master Code", CanBeNull = false)]
        public string MasterCode { get; private set; }

        [Column(Name = "PIM Manufacturer Code", CanBeNull = false)]
        public string ManufacturerCode { get; private set; }

        [Column(Name = "Ean", CanBeNull = false)]
        public string Ean { get; private set; }
    }
}
