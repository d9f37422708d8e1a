/*
 * Serves as an xUnit collection fixture. It is built once for every test class marked
 * [Collection("Sample database")], and at that point it deletes pim.sdf and runs schema.sql and
 * then sample.sql from the output folder through SQLite. Execute runs any SQL on that file and
 * returns each row as an object array, so tests can read tables directly. English and Danish are
 * shared settings for market WEB with primary image type MAIN.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Misadex.Navision.PIM.Model.Virtual;
using Mono.Data.Sqlite;
using Xunit;

namespace Misadex.Navision.PIM.Tests
{
    /// <summary>
    /// A fresh stand-in database, pim.sdf as the tests' App.config names it, built from
    /// stubs/schema.sql and stubs/sample.sql.
    /// </summary>
    public class SampleDatabase
    {
        public static readonly LoadSettings English = new LoadSettings("WEB", "EN", primaryImageTypeCode: "MAIN");
        public static readonly LoadSettings Danish = new LoadSettings("WEB", "DA", primaryImageTypeCode: "MAIN");

        public SampleDatabase()
        {
            // File.Delete does not throw when the file is missing, so a first run starts cleanly
            // too. The schema must run before the sample data that fills it.
            File.Delete("pim.sdf");
            foreach (var script in new[] { "schema.sql", "sample.sql" })
                Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, script)));
        }

        public static List<object[]> Execute(string sql)
        {
            var rows = new List<object[]>();
            // Each call opens its own connection and closes it before returning, so no connection
            // stays open between statements.
            using (var connection = new SqliteConnection("Data Source=pim.sdf"))
            {
                connection.Open();
                using (var command = new SqliteCommand(sql, connection))
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        // Values are stored as SQLite returns them, which is why StagerTests call
                        // ToString before comparing a GUID column.
                        reader.GetValues(row);
                        rows.Add(row);
                    }
            }
            return rows;
        }
    }

    /// <summary>
    /// Ties the fixture to the collection name, so all classes in that collection share one
    /// database instance.
    /// </summary>
    [CollectionDefinition("Sample database")]
    public class SampleDatabaseCollection : ICollectionFixture<SampleDatabase> {}
}
