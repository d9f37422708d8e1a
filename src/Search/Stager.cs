/*
 * Rebuilds the stored search rows of one catalogue for the market and language in Settings. The
 * constructor loads the catalogue once. Rebuild then runs build, which walks the catalogue lines,
 * keeps groups and products active today and gathers each product's searchable text into a
 * StageLine. It next deletes the catalogue's current rows and inserts one row per StageLine.
 * Because build finishes before the delete, a failure while collecting leaves the old rows in
 * place.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Reflection;
using System.Text;
using Misadex.Navision.PIM.Model;
using Misadex.Navision.PIM.Model.Virtual;
using Misadex.Navision.PIM.Repositories;
using log4net;

namespace Misadex.Navision.PIM.Search
{
    public class Stager
    {
        /// <summary>
        /// The logger is static, so it is shared by every Stager instance.
        /// </summary>
        protected readonly static ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public string CatalogueCode { get; private set; }
        public LoadSettings Settings { get; set; }
        protected Catalogue Catalogue;
        protected CatalogueSearchRepository Repository;

        public Stager(string catalogueCode, LoadSettings settings)
        {
            Settings = settings;
            CatalogueCode = catalogueCode;
            // The catalogue is fetched with the settings given here. Settings has a public setter,
            // but replacing it later changes only the group texts, content settings and delete and
            // insert keys used by Rebuild; this loaded catalogue stays the same.
            Catalogue = Catalogue.Get(CatalogueCode, Settings);
            Repository = new CatalogueSearchRepository();
        }

        public class StageLine
        {
            /// <summary>
            /// Collects the search text; each Add call appends to it, and SearchText reads it out
            /// whole.
            /// </summary>
            private readonly StringBuilder _search;
            public string ProductCode { get; private set; }
            public string GroupCode { get; private set; }
            public string SearchText { get { return _search.ToString(); } }
            public Guid PrimaryImageId { get; set; }

            private string _description;
            public string Description
            {
                get
                {
                    // A null description reads as an empty string. Text of 4000 characters or more
                    // is cut to its first 4000, so a 4500-character description is stored as 4000
                    // characters, and one of exactly 4000 comes back unchanged.
                    if (_description == null)
                        return "";
                    if (_description.Length < 4000)
                        return _description;
                    return _description.Substring(0, 4000);
                }
                set { _description = value; }
            }

            private string _descriptionWeb;
            public string DescriptionWeb
            {
                get
                {
                    // The same truncation applies here: null gives an empty string, and anything
                    // beyond 4000 characters is dropped.
                    if (_descriptionWeb == null)
                        return "";
                    if (_descriptionWeb.Length < 4000)
                        return _descriptionWeb;
                    return _descriptionWeb.Substring(0, 4000);
                }
                set { _descriptionWeb = value; }
            }
            public StageLine(string groupCode, string productCode)
            {
                ProductCode = productCode;
                GroupCode = groupCode;
                _search = new StringBuilder();
            }
            public void Add(string text)
            {
                // Null, empty or whitespace-only text adds nothing. Any other text is trimmed and
                // followed by one space. For example, Add(" red ") then Add("car") yields "red car
                // ", so SearchText always ends with a space once anything has been added.
                if (string.IsNullOrWhiteSpace(text))
                    return;
                _search.AppendFormat("{0} ", text.Trim());
            }

            /// <summary>
            /// Appends the product's code, name, comment, four descriptions, manufacturer code and
            /// replacing product code, in that order, each through the text overload.
            /// </summary>
            public void Add(ProductInfo info)
            {
                Add(info.ProductCode);
                Add(info.ProductName);
                Add(info.Comment);
                Add(info.Description);
                Add(info.LongDescription);
                Add(info.DescriptionWeb);
                Add(info.LongDescriptionWeb);
                Add(info.ManufacturerCode);
                Add(info.SubstitutedBy);
            }

            public void Add(ProductVariant variant)
            {
                Add(variant.ProductCode);
                Add(variant.ProductName);
                Add(variant.Description);
                // Each attribute of the variant is appended through the attribute overload below.
                variant.AttributeNameValues.ForEach(Add);
            }

            public void Add(GroupML groupML)
            {
                Add(groupML.GroupName);
            }

            public void Add(AttributeGroup attributeGroup)
            {
                Add(attributeGroup.AttributeGroupName);
                attributeGroup.AttributeNameValues.ForEach(Add);
            }

            /// <summary>
            /// The formatted string is never blank, so every attribute adds text even when all its
            /// parts are empty. Name Colour, value Red, empty measure and empty description give
            /// "[Colour: Red ] ", which is then trimmed to "[Colour: Red ]" and followed by a
            /// space.
            /// </summary>
            protected void Add(AttributeNameValue attr)
            {
                Add(string.Format("[{0}: {1} {2}] {3}", attr.AttributeName, attr.AttributeValue, attr.Measure, attr.Description));
            }
        }

        public int Rebuild()
        {
            Log.InfoFormat("Build startet of Catalogue {0}. Market = {1}, Language = {2}",
                            CatalogueCode, Settings.MarketCode, Settings.LanguageCode);

            // The lines are built fully before the delete below, so the table is only cleared once
            // the replacement set exists in memory.
            var lines = build();
            var count = lines.Count;
            Log.InfoFormat("Lines fetcheds for {0}. Count is {1}", CatalogueCode, count);
            deleteCurrent();
            insertLines(lines);
            Log.InfoFormat("Catalogue {0} is built", CatalogueCode);
            return count;
        }

        protected List<StageLine> build()
        {
            // One date is taken for the whole run, so every group and product is tested against
            // the same day.
            var today = DateTime.Today;
            var ret = new List<StageLine>();
            var glr = new GroupMLRepository();
            foreach (var cl in Catalogue.CatalogueLines)
            {
                // A group without a text in the settings' market and language is skipped.
                var glml = glr[cl.GroupCode, Settings.MarketCode, Settings.LanguageCode];
                if (glml != null && glml.IsActiveAt(today))
                {
                    var content = cl.GetContentFull(Settings);
                    foreach (var product in content)
                    {
                        // Inactive products are skipped, but the group's other products still go
                        // through.
                        if (product.BaseInfo.IsActiveAt(today))
                        {
                            var stage = new StageLine(cl.GroupCode, product.BaseInfo.ProductCode);
                            stage.Add(glml);
                            stage.Add(product.BaseInfo);
                            // The stored descriptions always come from the product itself, never
                            // from its master.
                            stage.Description = product.BaseInfo.Description;
                            stage.DescriptionWeb = product.BaseInfo.DescriptionWeb;

                            // Master text is added only for a variant whose master row was found
                            // in this market and language.
                            if (product.IsVariant && product.MasterInfo != null)
                                stage.Add(product.MasterInfo);
                            if (product.HasVariants)
                                product.ProductVariants.ForEach(stage.Add);
                            product.AttributeGroups.ForEach(stage.Add);
                            // The primary image is the relation of the configured image type with
                            // the lowest SortOrder. If none matches, PrimaryImageId keeps its
                            // default value.
                            var primaryImage = product.ImageRelations.Where(p => p.ImageTypeCode == Settings.PrimaryImageTypeCode).OrderBy(p => p.SortOrder).FirstOrDefault();
                            if (primaryImage != null)
                                stage.PrimaryImageId = primaryImage.ImageID;
                            // Each product gets one line per catalogue line it appears under, so a
                            // product found in two groups yields two rows.
                            ret.Add(stage);
                        }
                    }
                }
            }
            return ret;
        }

        protected void deleteCurrent()
        {
            // Every existing row for this catalogue, market and language is removed, including
            // rows for groups or products no longer present.
            Repository.Delete(CatalogueCode, Settings.MarketCode, Settings.LanguageCode);
        }
        protected void insertLines(IEnumerable<StageLine> lines)
        {
            // Each line is inserted with its own Repository.Insert call under the current
            // catalogue, market and language codes.
            foreach (var l in lines)
            {
                Repository.Insert(CatalogueCode, Settings.MarketCode, Settings.LanguageCode, l.GroupCode, l.ProductCode,
                                                                    l.SearchText, l.Description, l.DescriptionWeb,
                                                                    l.PrimaryImageId);
            }
        }
    }
}
