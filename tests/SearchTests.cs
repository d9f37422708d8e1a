/*
 * Checks ProductSearchRepository.MasterSearch against rows staged by Stager.Rebuild. It covers
 * matching a term, the rank of each hit, and the fields taken from company "Demo"'s item: item
 * number, unit, price and stock. It also checks narrowing by group or product code, and that a
 * blank catalogue, null settings, an empty market or a null language throw PimException.
 */
using System;
using System.Linq;
using Misadex.Navision.PIM.Model.Virtual;
using Misadex.Navision.PIM.Repositories.Virtual;
using Misadex.Navision.PIM.Search;
using Xunit;

namespace Misadex.Navision.PIM.Tests
{
    [Collection("Sample database")]
    public class SearchTests
    {
        [Fact]
        public void MasterSearch_returns_the_staged_rows_that_hold_the_term_ranked_with_the_companys_item()
        {
            // MasterSearch reads the staged rows, so they are rebuilt here in case another test
            // changed them.
            new Stager("SHOP", SampleDatabase.English).Rebuild();
            var search = new ProductSearchRepository("Demo");

            var drills = search.MasterSearch("SHOP", SampleDatabase.English, searchTerm: "DRILL");
            Assert.Equal(new[] { "DRILL-100", "DRILL-100-B", "DRILL-100-R" }, drills.Select(r => r.ProductCode));
            // For "DRILL" the master ranks 9 and its variants 7, and the hits come back highest
            // rank first.
            Assert.Equal(new[] { 9, 7, 7 }, drills.Select(r => r.SearchRank));
            var master = drills[0];
            Assert.Equal("Cordless drill", master.ProductName);
            Assert.Equal("5700000000017", master.Ean);
            Assert.Equal("Compact 18 V drill with two batteries", master.Description);
            Assert.Equal(2, master.Variants);
            Assert.Equal(new Guid("a0000000-0000-0000-0000-000000000002"), master.ImageId);
            Assert.Equal("1000", master.ItemNo);
            Assert.Equal("PCS", master.BaseUnitOfMeasure);
            Assert.Equal(899m, master.Price);
            Assert.Equal(899m, master.ListPrice);
            Assert.Equal(12m, master.InStock);
            Assert.Equal("DRILL-100", drills[1].MasterCode);
            // DRILL-100-R has no item for this company, so its item fields such as ItemNo and
            // Price come back null.
            Assert.Null(drills[2].ItemNo);
            Assert.Null(drills[2].Price);

            Assert.Equal(new[] { "DRILL-100", "DRILL-100-B", "DRILL-100-R", "HAMMER" },
                search.MasterSearch("SHOP", SampleDatabase.English, searchTerm: "weight").Select(r => r.ProductCode).OrderBy(c => c));
            // The group filter matches the staged group code exactly. Under "TOOLS" only HAMMER is
            // found, because the drills are staged under DRILLS.
            Assert.Equal("HAMMER", search.MasterSearch("SHOP", SampleDatabase.English, "TOOLS", searchTerm: "weight").Single().ProductCode);
            Assert.Equal("DRILL-100-B", search.MasterSearch("SHOP", SampleDatabase.English, productCode: "DRILL-100-B").Single().ProductCode);
            // Without a term or a filter, all four staged English rows are returned.
            Assert.Equal(4, search.MasterSearch("SHOP", SampleDatabase.English).Count);
        }

        [Fact]
        public void MasterSearch_refuses_a_missing_catalogue_settings_market_or_language()
        {
            var search = new ProductSearchRepository("Demo");
            // A catalogue code made only of whitespace counts as missing.
            Assert.Throws<PimException>(() => search.MasterSearch(" ", SampleDatabase.English));
            Assert.Throws<PimException>(() => search.MasterSearch("SHOP", null));
            Assert.Throws<PimException>(() => search.MasterSearch("SHOP", new LoadSettings("", "EN")));
            Assert.Throws<PimException>(() => search.MasterSearch("SHOP", new LoadSettings("WEB", null)));
        }
    }
}
