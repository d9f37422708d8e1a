/*
 * Maps one market- and language-specific group row for LINQ to SQL and decides whether it is
 * active on a given date. Rows are filled by column name through the private setters, so a query's
 * result set must carry these exact column names.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.SqlTypes;

namespace Misadex.Navision.PIM.Model {
    [Table()]
    public class GroupML {
        [Column(Name = "PIM Group Code", IsPrimaryKey = true)]
        public string GroupCode { get; private set; }

        [Column(Name = "PIM Market Code", CanBeNull = false)]
        public string MarketCode { get; private set; }

        [Column(Name = "PIM Language Code", CanBeNull = false)]
        public string LanguageCode { get; private set; }

        [Column(Name = "Group Name", CanBeNull = false)]
        public string GroupName { get; private set; }

        [Column(Name = "Nav Summary", CanBeNull = false)]
        public string NavSummary { get; private set; }

        /// <summary>
        /// Description and LongDescription stay as raw Binary, and nothing in this class turns them
        /// into text.
        /// </summary>
        [Column(Name = "Description", CanBeNull = false)]
        public Binary Description { get; private set; }

        [Column(Name = "Long Description", CanBeNull = false)]
        public Binary LongDescription { get; private set; }

        [Column(Name = "Comment", CanBeNull = false)]
        public string Comment { get; private set; }

        [Column(Name = "Active From", CanBeNull = false)]
        public DateTime ActiveFrom { get; private set; }

        [Column(Name = "Active To", CanBeNull = false)]
        public DateTime ActiveTo { get; private set; }

        [Column(Name = "Last Updated", CanBeNull = false)]
        public DateTime LastUpdated { get; private set; }

        [Column(Name = "Last Updated By", CanBeNull = false)]
        public string LastUpdatedBy { get; private set; }

        /// <summary>
        /// A bound counts as unset when its year is not after the year of SqlDateTime.MinValue, and
        /// it is then ignored. Otherwise today must fall within ActiveFrom to ActiveTo, both
        /// inclusive. Example: an unset ActiveFrom with an ActiveTo earlier than today skips the
        /// first test, fails the second and returns false; with both bounds unset the result is
        /// true.
        /// </summary>
        public bool IsActiveAt(DateTime today) {
            if (ActiveFrom.Year > SqlDateTime.MinValue.Value.Year && ActiveFrom > today) {
                return false;
            }
            if (ActiveTo.Year > SqlDateTime.MinValue.Value.Year && ActiveTo < today) {
                return false;
            }
            return true;
        }
    }
}
