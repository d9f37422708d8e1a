/*
 * Checks Stager. Rebuild returns the count of staged rows and replaces the rows of its own
 * catalogue, market and language without touching those of other languages. The tests also cover
 * how the search text is put together from group, product, variant and attribute texts, and
 * StageLine's rules for blank texts and long descriptions. Finally they check that a product's
 * texts are active only within their date range.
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
    public class StagerTests
    {
        /// <summary>
        /// {0} is the language code. Ordering by product code gives each product a fixed row index
        /// in the assertions below.
        /// </summary>
        private const string Rows = "select [PIM Group Code], [PIM Product Code], [SearchText], [Description], [Description Web], "
            + "[Primary Image Id] from [Catalogue Search] where [PIM Language Code] = '{0}' order by [PIM Product Code]";

        [Fact]
        public void Rebuild_replaces_the_rows_of_its_catalogue_market_and_language()
        {
            // In Danish, GARDEN has no text and the master of DRILL-100-B has none either.
            Assert.Equal(2, new Stager("SHOP", SampleDatabase.Danish).Rebuild());
            // The second English run still returns 4, which shows that Rebuild replaces its rows
            // instead of appending to them.
            new Stager("SHOP", SampleDatabase.English).Rebuild();
            Assert.Equal(4, new Stager("SHOP", SampleDatabase.English).Rebuild());

            var rows = SampleDatabase.Execute(string.Format(Rows, "EN"));
            Assert.Equal(new[] { "DRILL-100", "DRILL-100-B", "DRILL-100-R", "HAMMER" }, rows.Select(r => r[1]));
            Assert.Equal("DRILLS", rows[0][0]);
            // Each piece of text is followed by one space. Attributes appear as "[Name: value
            // measure]", so an empty measure leaves "[Colour: Blue ]".
            Assert.Equal("Drills DRILL-100 Cordless drill Best seller Compact 18 V drill with two batteries "
                + "Keyless chuck, two speeds and a work light. Cordless drill for home and workshop TOOLCO "
                + "DRILL-100-B Cordless drill, blue Blue housing [Colour: Blue ] Blue housing "
                + "DRILL-100-R Cordless drill, red [Colour: Red ] [Weight: 1.7 kg] "
                + "Technical data [Voltage: 18 V] Battery voltage Dimensions [Weight: 1.6 kg] Net weight ", rows[0][2]);
            Assert.Equal("Compact 18 V drill with two batteries", rows[0][3]);
            Assert.Equal("Cordless drill for home and workshop", rows[0][4]);
            Assert.Equal("a0000000-0000-0000-0000-000000000002", rows[0][5].ToString());
            // The staged description of DRILL-100-R is its own empty one, while its search text
            // still holds the master's texts.
            Assert.Equal("", rows[2][3]);
            Assert.Contains("Cordless drill Best seller", (string)rows[2][2]);
            // HAMMER has no primary image, so its row holds Guid.Empty.
            Assert.Equal(Guid.Empty.ToString(), rows[3][5].ToString());

            var danish = SampleDatabase.Execute(string.Format(Rows, "DA"));
            // The Danish rows staged earlier are still there after the English rebuilds.
            Assert.Equal(new[] { "DRILL-100-B", "HAMMER" }, danish.Select(r => r[1]));
            Assert.Equal("Boremaskiner DRILL-100-B Akku-boremaskine, blå Blåt kabinet ", danish[0][2]);
        }

        [Fact]
        public void StageLine_skips_blank_texts_and_cuts_descriptions_at_4000_characters()
        {
            var line = new Stager.StageLine("G", "P");
            line.Add(" one ");
            line.Add("  ");
            line.Add((string)null);
            line.Add("two");
            // " one " is trimmed, and the blank and null pieces are skipped. Every kept piece ends
            // with a space.
            Assert.Equal("one two ", line.SearchText);

            line.Description = new string('x', 4001);
            line.DescriptionWeb = new string('y', 3999);
            // Descriptions are cut to 4000 characters, so 4001 becomes 4000, while 3999 stays as
            // it is. Setting null stores "".
            Assert.Equal(new string('x', 4000), line.Description);
            Assert.Equal(3999, line.DescriptionWeb.Length);
            line.Description = null;
            Assert.Equal("", line.Description);
        }

        [Fact]
        public void A_product_is_active_from_its_Active_From_to_its_Active_To_inclusive_unless_they_are_unset()
        {
            var products = new ProductRepository(SampleDatabase.English);
            var hammer = products.Get("HAMMER").BaseInfo;
            // The range includes both ends, 2020-01-01 and 2099-12-31.
            Assert.False(hammer.IsActiveAt(new DateTime(2019, 12, 31)));
            Assert.True(hammer.IsActiveAt(new DateTime(2020, 1, 1)));
            Assert.True(hammer.IsActiveAt(new DateTime(2099, 12, 31)));
            Assert.False(hammer.IsActiveAt(new DateTime(2100, 1, 1)));

            var laser = products.Get("LASER").BaseInfo;
            Assert.False(laser.IsActiveAt(DateTime.Today));
            Assert.True(laser.IsActiveAt(new DateTime(2099, 1, 1)));
            Assert.False(products.Get("SAW").BaseInfo.IsActiveAt(DateTime.Today));
            // DRILL-100 counts as active even on 1900-01-01, which shows its dates are unset.
            Assert.True(products.Get("DRILL-100").BaseInfo.IsActiveAt(new DateTime(1900, 1, 1)));
        }
    }
}
