/*
 * Builds one fixed table of 54 rows, each a two-letter code with a decimal amount and a count, and
 * exposes it through a static property with only a getter. The static constructor fills the table
 * the first time the type is touched, so every reader of Data gets the same collection instance.
 * Because that instance is an ObservableCollection, an add or remove made through it by one caller
 * is seen by all others and raises change notifications to bound views.
 */
using System.Collections.ObjectModel;

namespace SilverlightApplication1
{
    /// <summary>
    /// Static, so the table is built once per application domain and never needs an instance.
    /// </summary>
    public static class DummyDataProvider
    {
        /// <summary>
        /// The runtime runs this once, before the first access to Data, and blocks other threads
        /// until it finishes; an exception thrown here would surface as a
        /// TypeInitializationException on every later access.
        /// </summary>
        static DummyDataProvider()
        {
            // Entries are sorted by code, and MainPage tags the map shape named by that code.
            ObservableCollection<DataItem> data = new ObservableCollection<DataItem>();

            // Whole-number amounts such as 1150 convert implicitly from int to decimal, so they
            // need no suffix.
            data.Add(new DataItem() { XCategory = "AK", XCategoryTooltip = 1150, ClaimCount = 1 });
            // Fractional amounts carry the M suffix because a plain 33055.66 is a double literal,
            // and double has no implicit conversion to decimal, so the line would not compile.
            data.Add(new DataItem() { XCategory = "AL", XCategoryTooltip = 33055.66M, ClaimCount = 18 });
            data.Add(new DataItem() { XCategory = "AR", XCategoryTooltip = 5327, ClaimCount = 9 });
            data.Add(new DataItem() { XCategory = "AZ", XCategoryTooltip = 43619.24M, ClaimCount = 43 });
            // Codes are unique across the table, so a lookup by code with FirstOrDefault finds at
            // most one row; amount and count vary independently, e.g. CA pairs 2021522.7 with 183
            // while NM pairs 1146610.44 with 7.
            data.Add(new DataItem() { XCategory = "CA", XCategoryTooltip = 2021522.7M, ClaimCount = 183 });
            data.Add(new DataItem() { XCategory = "CO", XCategoryTooltip = 893777.76M, ClaimCount = 16 });
            data.Add(new DataItem() { XCategory = "CT", XCategoryTooltip = 32525.64M, ClaimCount = 8 });
            data.Add(new DataItem() { XCategory = "DC", XCategoryTooltip = 2936.99M, ClaimCount = 1 });
            data.Add(new DataItem() { XCategory = "DE", XCategoryTooltip = 1394, ClaimCount = 3 });
            data.Add(new DataItem() { XCategory = "FL", XCategoryTooltip = 1036220.62M, ClaimCount = 105 });
            data.Add(new DataItem() { XCategory = "GA", XCategoryTooltip = 33725.14M, ClaimCount = 30 });
            // Codes that are not states, such as GR, OS, OT, PR and VI, have no shape to tag.
            data.Add(new DataItem() { XCategory = "GR", XCategoryTooltip = 1161, ClaimCount = 1 });
            data.Add(new DataItem() { XCategory = "HI", XCategoryTooltip = 2448, ClaimCount = 3 });
            data.Add(new DataItem() { XCategory = "IA", XCategoryTooltip = 13712.86M, ClaimCount = 15 });
            data.Add(new DataItem() { XCategory = "ID", XCategoryTooltip = 17551.86M, ClaimCount = 2 });
            data.Add(new DataItem() { XCategory = "IL", XCategoryTooltip = 250085.64M, ClaimCount = 36 });
            data.Add(new DataItem() { XCategory = "IN", XCategoryTooltip = 558384.49M, ClaimCount = 62 });
            // Decimal keeps the scale written in the literal, so 3900.3M later renders through
            // ToString as 3900.3 in a culture with a period separator, not 3900.30.
            data.Add(new DataItem() { XCategory = "KS", XCategoryTooltip = 3900.3M, ClaimCount = 8 });
            data.Add(new DataItem() { XCategory = "KY", XCategoryTooltip = 17255.04M, ClaimCount = 14 });
            data.Add(new DataItem() { XCategory = "LA", XCategoryTooltip = 2665.5M, ClaimCount = 5 });
            data.Add(new DataItem() { XCategory = "MA", XCategoryTooltip = 6786.14M, ClaimCount = 9 });
            data.Add(new DataItem() { XCategory = "MD", XCategoryTooltip = 12685.44M, ClaimCount = 11 });
            data.Add(new DataItem() { XCategory = "ME", XCategoryTooltip = 2405, ClaimCount = 2 });
            data.Add(new DataItem() { XCategory = "MI", XCategoryTooltip = 18538.88M, ClaimCount = 27 });
            data.Add(new DataItem() { XCategory = "MN", XCategoryTooltip = 6836.4M, ClaimCount = 12 });
            data.Add(new DataItem() { XCategory = "MO", XCategoryTooltip = 693820.9M, ClaimCount = 23 });
            data.Add(new DataItem() { XCategory = "MS", XCategoryTooltip = 6332.78M, ClaimCount = 6 });
            data.Add(new DataItem() { XCategory = "MT", XCategoryTooltip = 2512, ClaimCount = 3 });
            data.Add(new DataItem() { XCategory = "NC", XCategoryTooltip = 394851.99M, ClaimCount = 27 });
            data.Add(new DataItem() { XCategory = "NE", XCategoryTooltip = 2951.75M, ClaimCount = 3 });
            data.Add(new DataItem() { XCategory = "NH", XCategoryTooltip = 2820.24M, ClaimCount = 5 });
            data.Add(new DataItem() { XCategory = "NJ", XCategoryTooltip = 7226.63M, ClaimCount = 12 });
            data.Add(new DataItem() { XCategory = "NM", XCategoryTooltip = 1146610.44M, ClaimCount = 7 });
            data.Add(new DataItem() { XCategory = "NV", XCategoryTooltip = 6825.21M, ClaimCount = 10 });
            data.Add(new DataItem() { XCategory = "NY", XCategoryTooltip = 215659.44M, ClaimCount = 37 });
            data.Add(new DataItem() { XCategory = "OH", XCategoryTooltip = 120509.4M, ClaimCount = 34 });
            data.Add(new DataItem() { XCategory = "OK", XCategoryTooltip = 19917.16M, ClaimCount = 23 });
            data.Add(new DataItem() { XCategory = "OR", XCategoryTooltip = 11348.78M, ClaimCount = 15 });
            data.Add(new DataItem() { XCategory = "OS", XCategoryTooltip = 8711.09M, ClaimCount = 12 });
            data.Add(new DataItem() { XCategory = "OT", XCategoryTooltip = 6620.95M, ClaimCount = 6 });
            data.Add(new DataItem() { XCategory = "PA", XCategoryTooltip = 493220.09M, ClaimCount = 24 });
            data.Add(new DataItem() { XCategory = "PR", XCategoryTooltip = 4511.56M, ClaimCount = 4 });
            data.Add(new DataItem() { XCategory = "RI", XCategoryTooltip = 1760, ClaimCount = 3 });
            data.Add(new DataItem() { XCategory = "SC", XCategoryTooltip = 262905.45M, ClaimCount = 11 });
            data.Add(new DataItem() { XCategory = "SD", XCategoryTooltip = 3457.87M, ClaimCount = 3 });
            data.Add(new DataItem() { XCategory = "TN", XCategoryTooltip = 70156.92M, ClaimCount = 16 });
            data.Add(new DataItem() { XCategory = "TX", XCategoryTooltip = 855734.94M, ClaimCount = 78 });
            data.Add(new DataItem() { XCategory = "UT", XCategoryTooltip = 5791.9M, ClaimCount = 6 });
            data.Add(new DataItem() { XCategory = "VA", XCategoryTooltip = 4733.94M, ClaimCount = 8 });
            data.Add(new DataItem() { XCategory = "VI", XCategoryTooltip = 2475, ClaimCount = 2 });
            data.Add(new DataItem() { XCategory = "WA", XCategoryTooltip = 22160.18M, ClaimCount = 32 });
            data.Add(new DataItem() { XCategory = "WI", XCategoryTooltip = 22239.98M, ClaimCount = 7 });
            data.Add(new DataItem() { XCategory = "WV", XCategoryTooltip = 4393.52M, ClaimCount = 6 });
            data.Add(new DataItem() { XCategory = "WY", XCategoryTooltip = 3002.68M, ClaimCount = 5 });

            // The field is assigned only after all rows are added, so the collection it publishes
            // is already complete.
            DummyDataProvider.data = data;
        }

        /// <summary>
        /// Backing store for Data; set only by the static constructor.
        /// </summary>
        private static ObservableCollection<DataItem> data;

        /// <summary>
        /// Has no setter, so callers cannot swap the collection, though they can still change its
        /// contents.
        /// </summary>
        public static ObservableCollection<DataItem> Data
        {
            get { return DummyDataProvider.data; }
        }
    }
}
