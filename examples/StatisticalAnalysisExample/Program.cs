using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using StatisticalAnalysisData;

namespace StatisticalAnalysisExample
{
    static class Program
    {
        /// <summary>
        /// Shows the five controls on the measurements of the CSV file named by the first argument.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            TestItemCollection items = ReadItems(args[0]);
            Application.EnableVisualStyles();
            Application.Run(new ExampleForm(items));
        }

        /// <summary>
        /// One measurement a line after the header: test item name, test ID, pin name, unit, lower
        /// limit, upper limit, DUT number, test instance name, measured value, status text. An item
        /// is made for each test item name and test ID, in the order first seen.
        /// </summary>
        public static TestItemCollection ReadItems(string path)
        {
            TestItemCollection items = new TestItemCollection();
            Dictionary<string, TestDataCollection> item_table = new Dictionary<string, TestDataCollection>();
            string[] lines = File.ReadAllLines(path);
            for (int i = 1; i < lines.Length; i++)
            {
                if (lines[i].Trim().Length == 0) continue;
                string[] fields = lines[i].Split(',');
                string key = fields[0] + "," + fields[1];
                TestDataCollection item;
                if (!item_table.TryGetValue(key, out item))
                {
                    item = new TestDataCollection(fields[0], fields[1], fields[2], fields[3]);
                    item_table.Add(key, item);
                    items.Add(item);
                }
                item.AddMeasurement(int.Parse(fields[6], CultureInfo.InvariantCulture), fields[7],
                    double.Parse(fields[4], CultureInfo.InvariantCulture), double.Parse(fields[5], CultureInfo.InvariantCulture),
                    double.Parse(fields[8], CultureInfo.InvariantCulture), fields[9]);
            }
            return items;
        }
    }
}
