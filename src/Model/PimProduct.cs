/*
 * Maps a product row and resolves its master product and its multilingual rows through
 * repositories. The constructor installs a Lazy over getMaster, so Master is looked up once on
 * first use and then reused. A product with a blank MasterCode is its own master.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using Misadex.Navision.PIM.Repositories;

namespace Misadex.Navision.PIM.Model {
    [Table()]
    public class PimProduct {
        [Column(Name = "PIM Product Code", IsPrimaryKey = true)]
        public string ProductCode { get; private set; }

        [Column(Name="PIM Master Code", CanBeNull = false)]
        public string MasterCode { get; private set; }

        [Column(Name = "System Name", CanBeNull = false)]
        public string SystemName { get; private set; }

        [Column(Name = "EAN", CanBeNull = false)]
        public string Ean { get; private set; }

        [Column(Name = "PIM Manufacturer Code", CanBeNull = false)]
        public string ManufacturerCode { get; private set; }

        protected Lazy<PimProduct> LazyMaster;

        /// <summary>
        /// A blank or whitespace MasterCode returns this instance without running a query;
        /// otherwise a new PimProductRepository is indexed by the code.
        /// </summary>
        protected PimProduct getMaster() {
            if(string.IsNullOrWhiteSpace(MasterCode)) {
                return this;
            }
            var r = new PimProductRepository();
            return r[MasterCode];
        }

        protected PimProduct Master {
            get {
                return LazyMaster.Value;
            }
        }

        /// <summary>
        /// Example: MasterCode "M1" yields "M1", while MasterCode "  " falls back to ProductCode,
        /// so GetMasterML then reads the product's own ML row.
        /// </summary>
        protected string VirtualMasterCode {
            get {
                if(!string.IsNullOrWhiteSpace(MasterCode)) {
                    return MasterCode;
                }
                return ProductCode;
            }
        }

        public PimProductML GetProductML(string marketCode, string languageCode) {
            var r = new ProductMLRepository();
            return r[ProductCode, marketCode, languageCode];
        }

        public PimProductML GetMasterML(string marketCode, string languageCode) {
            var r = new ProductMLRepository();
            return r[VirtualMasterCode, marketCode, languageCode];
        }

        /// <summary>
        /// LINQ to SQL calls this parameterless constructor before it fills the columns, so rows
        /// loaded from the database also get LazyMaster.
        /// </summary>
        public PimProduct() {
            LazyMaster = new Lazy<PimProduct>(getMaster);
        }

        public static PimProduct LoadItemNo(string itemNo) {
            var r = new PimProductRepository();
            return r.GetItemNo(itemNo);
        }
    }
}
