/*
 * Holds what a map view binds to: a relative URI to a shape resource, built from a format string,
 * and the shared data rows.
 */
using System;
using System.Collections.ObjectModel;

namespace SilverlightApplication1
{
    public class ExampleViewModel
    {
        /// <summary>
        /// With UsaSimplified this gives /SilverlightApplication1;component/UsaSimplified.xml.
        /// </summary>
        protected const string ShapeRelativeUriFormat = @"/SilverlightApplication1;component/{0}.xml";

        private Uri _mapSource;

        public ExampleViewModel()
        {
            _mapSource = new Uri(string.Format(ShapeRelativeUriFormat, "UsaSimplified"), UriKind.Relative);

            this.DataItems = DummyDataProvider.Data;
        }

        public ObservableCollection<DataItem> DataItems { get; set; }

        public Uri MapSource
        {
            get
            {
                return _mapSource;
            }
        }
    }
}
