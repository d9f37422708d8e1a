using System;
using System.Data.Linq.Mapping;

namespace Misadex.Navision.PIM.Model.Virtual
{
    /// <summary>
    /// Represents the Database ProductSearchResult Table
    /// </summary>
    [Table]
    public class ProductSearchResult : SuperVirtual
    {
        #region Mapped properties

        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>PIM Product Code</value>
        [Column(Name = "PIM Product Code", CanBeNull = false)]
        public string ProductCode { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>PIM Group Code</value>
        [Column(Name = "PIM Group Code", CanBeNull = false)]
        public string GroupCode { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>SearchRank</value>
        [Column(Name = "SearchRank", CanBeNull = false)]
        public int SearchRank { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>PIM Master Code</value>
        [Column(Name = "PIM Master Code", CanBeNull = false)]
        public string MasterCode { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>EAN</value>
        [Column(Name = "EAN", CanBeNull = false)]
        public string Ean { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>PIM Manufacturer Code</value>
        [Column(Name = "PIM Manufacturer Code", CanBeNull = false)]
        public string ManufacturerCode { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Product Name</value>
        [Column(Name = "Product Name", CanBeNull = false)]
        public string ProductName { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Manufacturer Name</value>
        [Column(Name = "Manufacturer Name", CanBeNull = false)]
        public string ManufacturerName { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Description</value>
        [Column(Name = "Description", CanBeNull = false)]
        public System.Data.Linq.Binary DescriptionBytes { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Substituted By</value>
        [Column(Name = "Substituted By", CanBeNull = false)]
        public string SubstitutedBy { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Variants</value>
        [Column(Name = "Variants", CanBeNull = false)]
        public int Variants { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Image Id</value>
        [Column(Name = "Image Id", CanBeNull = false)]
        public Guid ImageId { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Item No</value>
        [Column(Name = "Item No", CanBeNull = true)]
        public string ItemNo { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Base Unit of Measure</value>
        [Column(Name = "Base Unit of Measure", CanBeNull = true)]
        public string BaseUnitOfMeasure { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>InStock</value>
        [Column(Name = "InStock", CanBeNull = true)]
        public decimal? InStock { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>InSale</value>
        [Column(Name = "InSale", CanBeNull = true)]
        public decimal? InSale { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>List Price</value>
        [Column(Name = "List Price", CanBeNull = true)]
        public decimal? ListPrice { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Price</value>
        [Column(Name = "Price", CanBeNull = true)]
        public decimal? Price { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Currency Code</value>
        [Column(Name = "Currency Code", CanBeNull = true)]
        public string CurrencyCode { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Vat Pct</value>
        [Column(Name = "Vat Pct", CanBeNull = true)]
        public decimal? VatPct { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Best Price</value>
        [Column(Name = "Best Price", CanBeNull = true)]
        public decimal? BestPrice { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Bought Quantity</value>
        [Column(Name = "Bought Quantity", CanBeNull = true)]
        public decimal? BoughtQuantity { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Last Bought</value>
        [Column(Name = "Last Bought", CanBeNull = true)]
        public DateTime? LastBought { get; private set; }
        /// <summary>
        /// Table Column Names
        /// </summary>
        /// <value>Order Quantity</value>
        [Column(Name = "Order Quantity", CanBeNull = true)]
        public decimal? OrderQuantity { get; private set; }
        #endregion

        #region Caluclated Properties
        /// <summary>
        /// Long text description of the product
        /// </summary>
        public string Description { get { return convertBytes(DescriptionBytes); } }
        #endregion
    }
}
