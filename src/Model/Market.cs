/*
 * Maps a market row for LINQ to SQL by column name: a primary-key code, a name, and an Active flag
 * kept as a raw byte.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Misadex.Navision.PIM.Model {
    [Table()]
    public class Market {
        [Column(Name = "PIM Market Code", IsPrimaryKey = true)]
        public string MarketCode { get; private set; }

        [Column(Name = "Market Name", CanBeNull = false)]
        public string MarketName { get; private set; }

        [Column(Name = "Active", CanBeNull = false)]
        public byte Active { get; private set; }
    }
}
