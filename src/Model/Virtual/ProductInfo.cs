/*
 * Describes one product row in one market and language, mapped by the Column attributes onto the
 * named columns. The four description columns are held as Binary and read as strings through
 * convertBytes from the base class. IsActiveAt tests the row's active period against a given
 * moment. Stager uses that test to pick products, and the two description strings become its
 * stored descriptions.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.SqlTypes;

namespace Misadex.Navision.PIM.Model.Virtual
{
	[Serializable]
	[Table]
    public class ProductInfo: SuperVirtual
	{		
		/// <summary>
		/// The product code is the only column marked as primary key; the other columns are all
		/// declared non-nullable.
		/// </summary>
		[Column(Name="PIM Product Code", IsPrimaryKey = true)]
        public string ProductCode {get; private set;}  

		[Column(Name="PIM Master Code", CanBeNull = false)]
        public string MasterCode {get; private set;}  

		[Column(Name="PIM Manufacturer Code", CanBeNull = false)]
        public string ManufacturerCode {get; internal set;}  

		[Column(Name="Product Name", CanBeNull = false)]
        public string ProductName {get; private set;}  

		/// <summary>
		/// The four description columns stay internal as raw Binary; callers read them only through
		/// the string properties below.
		/// </summary>
		[Column(Name="Description", CanBeNull = false)]
        internal Binary DescriptionBytes {get; set;}

        [Column(Name="Long Description", CanBeNull = false)]
        internal Binary LongDescriptionBytes { get; set; }

        [Column(Name = "Description Web", CanBeNull = false)]
        internal Binary DescriptionWebBytes { get; set; }

        [Column(Name = "Long Description Web", CanBeNull = false)]
        internal Binary LongDescriptionWebBytes { get; set; }

		[Column(Name="Comment", CanBeNull = false)]
        public string Comment {get; internal set;}

		[Column(Name="Active From", CanBeNull = false)]
        public DateTime ActiveFrom {get; private set;} 

		[Column(Name="Active To", CanBeNull = false)]
        public DateTime ActiveTo {get; private set;} 

		[Column(Name="Substituted By", CanBeNull = false)]
        public string SubstitutedBy {get; private set;}  

		[Column(Name="Last Updated", CanBeNull = false)]
        public DateTime LastUpdated {get; private set;}  

		[Column(Name="Last Updated By", CanBeNull = false)]
        public string LastUpdatedBy {get; private set;}  

        /// <summary>
        /// Each read converts the bytes again, since nothing caches the result, so repeated reads
        /// redo the conversion.
        /// </summary>
        public string Description { get { return convertBytes(DescriptionBytes); } }
        public string LongDescription { get { return convertBytes(LongDescriptionBytes); } }
        public string DescriptionWeb { get { return convertBytes(DescriptionWebBytes); } }
        public string LongDescriptionWeb { get { return convertBytes(LongDescriptionWebBytes); } }

        /// <summary>
        /// A date whose year is 1753 or earlier counts as unset and imposes no limit, as in
        /// GroupML.IsActiveAt. Both ends are inclusive.
        /// </summary>
        public bool IsActiveAt(DateTime today)
        {
            // The comparisons include the time of day. If ActiveTo is midnight of some day and
            // today is noon of that same day, ActiveTo < today holds and the product is inactive.
            // Stager passes DateTime.Today, which avoids this.
            if (ActiveFrom.Year > SqlDateTime.MinValue.Value.Year && ActiveFrom > today) return false;
            if (ActiveTo.Year > SqlDateTime.MinValue.Value.Year && ActiveTo < today) return false;
            return true;
        }
	}
}
