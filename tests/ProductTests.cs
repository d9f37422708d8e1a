/*
 * Checks ProductRepository.Get. For a variant, each empty text in Info is filled from the master,
 * while BaseInfo keeps the variant's own empty values. Attribute groups that come only from the
 * master are flagged IsFromMaster. For a master, Info and BaseInfo are the same object and
 * MasterInfo is null, and it lists its images and one entry per variant. An unknown code throws
 * PimException.
 */
using System.Linq;
using Misadex.Navision.PIM.Model.Virtual;
using Misadex.Navision.PIM.Repositories.Virtual;
using Xunit;

namespace Misadex.Navision.PIM.Tests
{
    [Collection("Sample database")]
    public class ProductTests
    {
        [Fact]
        public void Get_of_a_variant_fills_its_empty_texts_from_the_master_and_marks_the_masters_attributes()
        {
            var red = new ProductRepository(SampleDatabase.English).Get("DRILL-100-R");
            Assert.True(red.IsVariant);
            Assert.False(red.HasVariants);
            Assert.Equal("Cordless drill", red.MasterInfo.ProductName);
            Assert.Equal("Cordless drill, red", red.Info.ProductName);
            // The red variant's own Comment and Description are empty, as BaseInfo shows below, so
            // Info takes the master's "Best seller" and description.
            Assert.Equal("Best seller", red.Info.Comment);
            Assert.Equal("TOOLCO", red.Info.ManufacturerCode);
            Assert.Equal("Compact 18 V drill with two batteries", red.Info.Description);
            Assert.Equal("Cordless drill for home and workshop", red.Info.DescriptionWeb);
            Assert.Equal("", red.BaseInfo.Comment);
            Assert.Equal("", red.BaseInfo.Description);

            var blue = new ProductRepository(SampleDatabase.English).Get("DRILL-100-B");
            // The blue variant has its own Comment and Description, so those win over the
            // master's.
            Assert.Equal("Blue edition", blue.Info.Comment);
            Assert.Equal("Blue housing", blue.Info.Description);
            // "Technical data" is the variant's own group. "Dimensions" exists only on the master
            // and is therefore marked IsFromMaster.
            Assert.Equal(new[] { "Technical data", "Dimensions" }, blue.AttributeGroups.Select(g => g.AttributeGroupName));
            Assert.False(blue.AttributeGroups[0].IsFromMaster);
            Assert.Equal(new[] { "Colour:Blue", "Voltage:18" },
                blue.AttributeGroups[0].AttributeNameValues.Select(a => a.AttributeName + ":" + a.AttributeValue));
            Assert.True(blue.AttributeGroups[1].IsFromMaster);
            var weight = Assert.Single(blue.AttributeGroups[1].AttributeNameValues);
            // The three parts are value "1.6", measure "kg" and description "Net weight".
            Assert.Equal("1.6 kg Net weight", weight.AttributeValue + " " + weight.Measure + " " + weight.Description);
            // Images are not inherited: the master has three, but this variant has none.
            Assert.Empty(blue.ImageRelations);
        }

        [Fact]
        public void Get_of_a_master_holds_its_images_and_one_variant_per_variant()
        {
            var drill = new ProductRepository(SampleDatabase.English).Get("DRILL-100");
            Assert.False(drill.IsVariant);
            Assert.Null(drill.MasterInfo);
            Assert.Same(drill.BaseInfo, drill.Info);
            Assert.Equal(new[] { "drill-chuck.jpg", "drill-front.jpg", "drill-side.jpg" }, drill.ImageRelations.Select(i => i.FileName));

            Assert.True(drill.HasVariants);
            Assert.Equal(new[] { "DRILL-100-B", "DRILL-100-R" }, drill.ProductVariants.Select(v => v.ProductCode));
            Assert.Equal("Blue housing", drill.ProductVariants[0].Description);
            // Trim drops the trailing space of an empty measure, so "Red " compares as "Red",
            // while "1.7" + " " + "kg" keeps its inner space.
            Assert.Equal(new[] { "Colour:Red", "Weight:1.7 kg" },
                drill.ProductVariants[1].AttributeNameValues.Select(a => a.AttributeName + ":" + (a.AttributeValue + " " + a.Measure).Trim()));
        }

        [Fact]
        public void Get_of_an_unknown_product_throws_PimException()
        {
            Assert.Throws<PimException>(() => new ProductRepository(SampleDatabase.English).Get("NONE"));
        }
    }
}
