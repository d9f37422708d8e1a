using System.Data.Linq.Mapping;

namespace Misadex.Navision.PIM.Model {
    [Table()]
    public class ProductInGroup {
        /// <summary>
        /// GroupCode, MarketCode and ProductCode form the key; several products share one group and
        /// market.
        /// </summary>
        [Column(Name = "PIM Group Code", IsPrimaryKey = true)]
        public string GroupCode { get; private set; }

        [Column(Name = "PIM Market Code", IsPrimaryKey = true)]
        public string MarketCode { get; private set; }

        [Column(Name = "PIM Product Code", IsPrimaryKey = true)]
        public string ProductCode { get; private set; }

        [Column(Name = "Sort Order", CanBeNull = false)]
        public int SortOrder { get; private set; }
    }
}
