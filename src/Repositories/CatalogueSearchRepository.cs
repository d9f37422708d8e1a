/*
 * Holds the staged search rows for a catalogue in one market and language. Stager calls Delete
 * once for the whole set and then Insert once per staged line.
 */
using System;
using Misadex.Navision.PIM.Model;

namespace Misadex.Navision.PIM.Repositories
{
    /// <summary>
    /// This class handles the persistance of the Catalogue Search data.
    /// </summary>
    public class CatalogueSearchRepository : Repository
    {
        protected override string ConnectionString { get { return "PIM"; } }

        /// <summary>
        /// Removes every row of the catalogue in the given market and language, whatever its group
        /// or product.
        /// </summary>
        public void Delete(string catalogueCode, string marketCode, string languageCode)
        {
            Query("DELETE FROM [pim].[Catalogue Search] WHERE [PIM Catalogue Code]={0} AND [PIM Market Code]={1} AND [PIM Language Code] = {2} ", 
                catalogueCode, marketCode, languageCode);
        }

        /// <summary>
        /// The nine arguments fill {0} to {8} in the same order as the column list, so a column
        /// added to one list needs a matching placeholder and argument at the same position.
        /// </summary>
        public void Insert(string catalogueCode, string marketCode, string languageCode, string groupCode, string productCode, string text, string desc, string descWeb, Guid imageId)
        {
            Query("INSERT INTO [pim].[Catalogue Search] ([PIM Catalogue Code], [PIM Market Code], [PIM Language Code], [PIM Group Code], [PIM Product Code], [SearchText], [Description], [Description Web], [Primary Image Id]) "
                + "VALUES({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8} ) ",
                catalogueCode, marketCode, languageCode, groupCode, productCode, text, desc, descWeb, imageId);
        }
    }
}
