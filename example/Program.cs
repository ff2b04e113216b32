/*
 * Runs a console demo of the library. It round-trips two dates through CryptionHelper's encryption
 * and decryption and prints each stage. It writes two Logger entries and prints the Log folder
 * path under the base directory. It then wraps a two-item list in a PagedModel and prints the
 * items and counts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using JALVINO.Tool.Common;

namespace Example
{
    class Program
    {
        static void Main(string[] args)
        {
            foreach (var dt in new[] { new DateTime(2024, 1, 5), new DateTime(2026, 12, 13) })
            {
                var val = CryptionHelper.DateEncryption(dt);
                Console.WriteLine("{0:yyyy-MM-dd} -> {1} -> {2}", dt, val, CryptionHelper.DateDecryption(val));
            }

            Logger.RecordString("example started");
            Logger.RecordString("example finished");
            Console.WriteLine("Log: " + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log"));

            var page = new PagedModel
            {
                data = new List<ItemModel>
                {
                    new ItemModel { Value = "1", Text = "First" },
                    new ItemModel { Value = "2", Text = "Second" }
                },
                dataCount = 2,
                pageCount = 1
            };
            // The cast holds only because data was just assigned a List<ItemModel>; any other type
            // there would throw InvalidCastException.
            foreach (ItemModel item in (List<ItemModel>)page.data)
            {
                Console.WriteLine("{0}: {1}", item.Value, item.Text);
            }
            Console.WriteLine("dataCount {0}, pageCount {1}", page.dataCount, page.pageCount);
        }
    }
}
