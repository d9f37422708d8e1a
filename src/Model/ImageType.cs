/*
 * Maps an image type row, a primary-key code with a display name, for LINQ to SQL queries.
 */
using System.Data.Linq.Mapping;

namespace Misadex.Navision.PIM.Model {
    [Table()]
    public class ImageType {
        [Column(Name = "PIM Image Type Code", IsPrimaryKey = true)]
        public string ImageTypeCode { get; private set; }

        [Column(Name = "Name", CanBeNull = false)]
        public string Name { get; private set; }
    }
}
