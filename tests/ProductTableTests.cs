/*
 * Checks the table-level model. PimProduct.LoadItemNo finds a product by item number and gives its
 * own and its master's texts per market and language. Those texts list images in all or only their
 * own market and language. ImageRelationRepository looks up one relation by instance id, and
 * AttributeGroupMLRepository returns one language's group texts. An unknown item throws
 * InvalidOperationException, while an unknown image instance throws PimException.
 */
using System;
using System.Linq;
using Misadex.Navision.PIM.Model;
using Misadex.Navision.PIM.Repositories;
using Xunit;

namespace Misadex.Navision.PIM.Tests
{
    [Collection("Sample database")]
    public class ProductTableTests
    {
        [Fact]
        public void LoadItemNo_returns_the_product_with_its_texts_and_its_masters()
        {
            var variant = PimProduct.LoadItemNo("1002");
            Assert.Equal("DRILL-100-R", variant.ProductCode);
            Assert.Equal("DRILL-100", variant.MasterCode);

            var own = variant.GetProductML("WEB", "EN");
            Assert.Equal("Cordless drill, red", own.ProductName);
            // At this level the variant's empty Description stays empty and is not filled from the
            // master, unlike ProductRepository.Get in ProductTests.
            Assert.Equal("", own.Description);
            var master = variant.GetMasterML("WEB", "EN");
            Assert.Equal("DRILL-100", master.ProductCode);
            Assert.Equal("Compact 18 V drill with two batteries", master.Description);
            Assert.Equal("Keyless chuck, two speeds and a work light.", master.LongDescription);

            var hammer = PimProduct.LoadItemNo("2000");
            Assert.Equal("Klohammer af stål", hammer.GetMasterML("WEB", "DA").Description);
        }

        [Fact]
        public void LoadItemNo_of_an_unknown_item_throws()
        {
            // This is InvalidOperationException, not the PimException the other lookups throw.
            Assert.Throws<InvalidOperationException>(() => PimProduct.LoadItemNo("9999"));
        }

        [Fact]
        public void Images_of_a_product_in_all_or_its_own_market_and_language_and_one_by_instance()
        {
            var text = PimProduct.LoadItemNo("1000").GetProductML("WEB", "EN");
            var all = text.GetAllImages();
            // Sorting makes the check independent of row order. The drill has one Danish and three
            // English images.
            Assert.Equal(new[] { "DA", "EN", "EN", "EN" }, all.Select(i => i.LanguageCode).OrderBy(l => l));
            var own = text.GetSpecificImages();
            Assert.Equal(3, own.Count);
            Assert.All(own, i => Assert.Equal("EN", i.LanguageCode));

            var front = own.Single(i => i.FileName == "drill-front.jpg");
            var relation = new ImageRelationRepository().GetInstance(front.ImageInstanceID);
            Assert.Equal(new Guid("a0000000-0000-0000-0000-000000000002"), relation.ImageID);
            Assert.Equal("MAIN", relation.ImageTypeCode);
            // The relation row carries the crop values, here a top crop of 10.
            Assert.Equal(10, relation.CropTop);
        }

        [Fact]
        public void GetInstance_of_an_unknown_id_throws_PimException()
        {
            Assert.Throws<PimException>(() => new ImageRelationRepository().GetInstance(Guid.NewGuid()));
        }

        [Fact]
        public void AllLanguage_returns_the_attribute_group_texts_of_that_language_only()
        {
            var texts = new AttributeGroupMLRepository().AllLanguage("DA");
            Assert.Equal(new[] { "Mål", "Tekniske data" }, texts.Select(t => t.AttributeGroupName).OrderBy(n => n));
            Assert.All(texts, t => Assert.Equal("DA", t.LanguageCode));
        }
    }
}
