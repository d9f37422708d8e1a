/*
 * Checks catalogue loading against the shared sample database. It covers names and descriptions in
 * English and Danish, and the group tree with its parent links, levels, product counts and image
 * ids. It also checks that an unknown catalogue and level 0 throw PimException, what a group's
 * short and full product lists return, and that a LimitDate hides products whose text is not
 * active on that date.
 */
using System;
using System.Linq;
using Misadex.Navision.PIM.Model.Virtual;
using Misadex.Navision.PIM.Repositories.Virtual;
using Xunit;

namespace Misadex.Navision.PIM.Tests
{
    [Collection("Sample database")]
    public class CatalogueTests
    {
        [Fact]
        public void Get_returns_the_catalogue_with_its_texts_and_its_tree()
        {
            // Catalogue.Get without settings reads the static LoadSettings.Settings, and
            // SettingsTests sets that to null. So this test assigns it itself instead of counting
            // on the order in which tests run.
            LoadSettings.Settings = SampleDatabase.English;
            var catalogue = Catalogue.Get("SHOP");
            Assert.Equal("Web shop", catalogue.CatalogueName);
            Assert.Equal("Tools for home and garden", catalogue.Description);

            Assert.Equal("ROOT", catalogue.Root.GroupCode);
            Assert.Equal(new[] { "TOOLS", "GARDEN" }, catalogue.Level(1).Select(l => l.GroupCode));
            Assert.Equal(new[] { "TOOLS", "GARDEN" }, catalogue.Root.Children.Select(l => l.GroupCode));
            var tools = catalogue.Root.Children[0];
            Assert.Equal("Tools", tools.GroupName);
            Assert.Equal(3, tools.QtyProducts);
            Assert.Equal(new Guid("a0000000-0000-0000-0000-000000000006"), tools.ImageID);
            // ImageID is a Guid, so a group without an image gives Guid.Empty rather than null.
            Assert.Equal(Guid.Empty, catalogue.Root.ImageID);
            var drills = Assert.Single(tools.Children);
            Assert.Equal("DRILLS", drills.GroupCode);
            Assert.Same(tools, drills.Parent);
            Assert.Same(catalogue.Root, tools.Parent);
            Assert.Empty(drills.Children);

            Assert.Equal("Webbutik", Catalogue.Get("SHOP", SampleDatabase.Danish).CatalogueName);
        }

        [Fact]
        public void An_unknown_catalogue_and_level_0_throw_PimException()
        {
            Assert.Throws<PimException>(() => Catalogue.Get("NONE", SampleDatabase.English));
            Assert.Throws<PimException>(() => Catalogue.Get("SHOP", SampleDatabase.English).Level(0));
        }

        [Fact]
        public void GetContent_returns_the_short_products_of_a_group_and_GetContentFull_the_full_ones()
        {
            // Level(1) holds the children of the root, so Level(2) holds only DRILLS, the one
            // child of TOOLS.
            var drills = Catalogue.Get("SHOP", SampleDatabase.English).Level(2).Single();
            var content = drills.GetContent(SampleDatabase.English);
            Assert.Equal(new[] { "DRILL-100", "DRILL-100-B", "DRILL-100-R" }, content.Select(p => p.ProductCode));
            // The master DRILL-100 counts its 2 variants, and each variant counts 0. The master
            // comes first, before its variants.
            Assert.Equal(new[] { 2, 0, 0 }, content.Select(p => p.QtyVariants));
            Assert.Equal("5700000000017", content[0].Ean);

            var tools = CatalogueLine.GetContent("TOOLS", SampleDatabase.English);
            Assert.Equal(new[] { "Claw hammer", "Hand saw", "Laser level" }, tools.Select(p => p.ProductName));

            var full = drills.GetContentFull(SampleDatabase.English);
            Assert.Equal(new[] { false, true, true }, full.Select(p => p.IsVariant));
            Assert.True(full[0].HasVariants);
        }

        [Fact]
        public void A_LimitDate_leaves_out_products_whose_text_is_not_active_then()
        {
            // With today as the limit, only HAMMER stays in TOOLS. SAW's text was active on
            // 2020-06-30 but is not active today, so Get("SAW") throws under today's settings but
            // succeeds under the earlier date.
            var today = new LoadSettings("WEB", "EN", limitDate: DateTime.Today);
            Assert.Equal(new[] { "HAMMER" }, CatalogueLine.GetContent("TOOLS", today).Select(p => p.ProductCode));
            Assert.Throws<PimException>(() => new ProductRepository(today).Get("SAW"));
            var before = new LoadSettings("WEB", "EN", limitDate: new DateTime(2020, 6, 30));
            Assert.Equal("Hand saw", new ProductRepository(before).Get("SAW").Info.ProductName);
        }
    }
}
