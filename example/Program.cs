/*
 * Walks through each job of the library once from the command line. It checks that there are six
 * arguments and sets up log4net. It then stores one LoadSettings in the static
 * LoadSettings.Settings before any job runs, because the calls that take no settings read it from
 * there. Next it prints the catalogue tree and loads every listed product in full. It rebuilds the
 * search table before searching, since MasterSearch reads the rows that Stager.Rebuild stages.
 * Finally it loads the first hit that has an item number and lists the attribute group texts of
 * the language.
 */
using System;
using System.Linq;
using log4net.Config;
using Misadex.Navision.PIM.Model;
using Misadex.Navision.PIM.Model.Virtual;
using Misadex.Navision.PIM.Repositories;
using Misadex.Navision.PIM.Repositories.Virtual;
using Misadex.Navision.PIM.Search;

namespace Misadex.Navision.PIM.Example
{
    /// <summary>
    /// Runs each job of the library once on the database that App.config names.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Only the count of the arguments is checked, not their content. The process exits
            // with 2 on a wrong count and with 0 after a full run.
            if (args.Length != 6)
            {
                Console.Error.WriteLine("usage: Example.exe CATALOGUE MARKET LANGUAGE PRIMARY-IMAGE-TYPE COMPANY SEARCH-TERM");
                return 2;
            }
            // args[3] is not kept in a local because it is used only once, as the primary image
            // type code of the settings.
            string catalogueCode = args[0], market = args[1], language = args[2], company = args[4], term = args[5];
            // Sends log4net output to the console with its default layout.
            BasicConfigurator.Configure();
            LoadSettings.Settings = new LoadSettings(market, language, primaryImageTypeCode: args[3]);

            Console.WriteLine("1. Catalogue");
            var catalogue = Catalogue.Get(catalogueCode);
            Console.WriteLine("{0}: {1} - {2}", catalogue.CatalogueCode, catalogue.CatalogueName, catalogue.Description);
            PrintTree(catalogue.Root);

            Console.WriteLine("2. Products");
            var products = new ProductRepository();
            // Each short product causes one full ProductRepository.Get. A product listed under two
            // groups is therefore loaded and printed twice.
            foreach (var line in catalogue.CatalogueLines)
                foreach (var shortProduct in line.GetContent())
                {
                    Console.WriteLine("{0} / {1}: {2} ({3} variants)", line.GroupName, shortProduct.ProductCode, shortProduct.ProductName, shortProduct.QtyVariants);
                    var product = products.Get(shortProduct.ProductCode);
                    Console.WriteLine("  {0} | {1} | {2}", product.Info.ProductName, product.Info.Comment, product.Info.Description);
                    foreach (var group in product.AttributeGroups)
                        Console.WriteLine("  {0}{1}: {2}", group.AttributeGroupName, group.IsFromMaster ? " (from master)" : "",
                            string.Join(", ", group.AttributeNameValues.Select(a => (a.AttributeName + " " + a.AttributeValue + " " + a.Measure).Trim())));
                    foreach (var image in product.ImageRelations)
                        Console.WriteLine("  image {0} {1}: {2}", image.ImageTypeCode, image.SortOrder, image.FileName);
                    foreach (var variant in product.ProductVariants)
                        Console.WriteLine("  variant {0}: {1}", variant.ProductCode, variant.ProductName);
                }

            Console.WriteLine("3. Search table");
            // Rebuild returns the number of rows it staged for this catalogue, market and
            // language.
            Console.WriteLine("{0} rows staged", new Stager(catalogueCode, LoadSettings.Settings).Rebuild());

            Console.WriteLine("4. Search for \"{0}\"", term);
            var hits = new ProductSearchRepository(company).MasterSearch(catalogueCode, LoadSettings.Settings, searchTerm: term);
            foreach (var hit in hits)
                Console.WriteLine("{0} {1} in {2}: {3}, item {4}, {5} {6}, in stock {7}", hit.SearchRank, hit.ProductCode, hit.GroupCode,
                    hit.ProductName, hit.ItemNo, hit.Price, hit.BaseUnitOfMeasure, hit.InStock);

            Console.WriteLine("5. Item");
            // Hits without an item number are passed over, such as a variant with no item for the
            // company. If no hit has one, step 5 prints only its heading.
            var first = hits.FirstOrDefault(h => h.ItemNo != null);
            if (first != null)
            {
                // LoadItemNo throws InvalidOperationException for an item number it cannot find.
                var item = PimProduct.LoadItemNo(first.ItemNo);
                var text = item.GetProductML(market, language);
                var master = item.GetMasterML(market, language);
                // The null-conditional operators print empty fields instead of throwing when no
                // master text comes back.
                Console.WriteLine("item {0} is {1}: {2}; master text of {3}: {4}", first.ItemNo, item.ProductCode, text.ProductName,
                    master?.ProductCode, master?.Description);
                var images = text.GetAllImages();
                // GetAllImages counts the images of every market and language, while
                // GetSpecificImages counts only those of this text's own market and language. The
                // sample drill has 4 and 3.
                Console.WriteLine("{0} images in all markets and languages, {1} in {2}/{3}", images.Count, text.GetSpecificImages().Count, market, language);
                if (images.Any())
                {
                    // This is reached only when the list is non-empty. GetInstance throws
                    // PimException for an instance id it does not know.
                    var relation = new ImageRelationRepository().GetInstance(images[0].ImageInstanceID);
                    Console.WriteLine("instance {0}: {1} {2}x{3}", relation.ImageInstanceID, relation.FileName, relation.Width, relation.Height);
                }
            }

            Console.WriteLine("6. Attribute groups in {0}", language);
            foreach (var text in new AttributeGroupMLRepository().AllLanguage(language))
                Console.WriteLine("{0}: {1}", text.AttributeGroupCode, text.AttributeGroupName);
            return 0;
        }

        private static void PrintTree(CatalogueLine line)
        {
            // Indents two spaces per level, so a level-2 group is printed after four spaces. The
            // recursion prints each parent before its children, depth first.
            Console.WriteLine("{0}{1} {2} ({3} products)", new string(' ', 2 * line.GroupLevel), line.GroupLevel, line.GroupName, line.QtyProducts);
            line.Children.ForEach(PrintTree);
        }
    }
}
