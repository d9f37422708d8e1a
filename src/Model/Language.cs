/*
 * Maps a language row for LINQ to SQL; Active is read as a raw byte, and no code here interprets
 * its value.
 */
using System.Data.Linq.Mapping;

namespace Misadex.Navision.PIM.Model {
    [Table()]
    public class Language {
        [Column(Name = "PIM Language Code", IsPrimaryKey = true)]
        public string LanguageCode { get; private set; }

        [Column(Name = "PIM Language Name", CanBeNull = false)]
        public string LanguageName { get; private set; }

        [Column(Name = "Active", CanBeNull = false)]
        public byte Active { get; private set; }
    }
}
