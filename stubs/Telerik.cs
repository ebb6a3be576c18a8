// Stand-in for Telerik's RadMap controls: only what this app uses. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Markup;
using System.Xml.Linq;
using Telerik.Windows.Controls.Map;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.Map")]

namespace Telerik.Windows.Controls
{
    [ContentProperty("Items")]
    public class RadMap : FrameworkElement
    {
        public List<InformationLayer> Items { get; } = new List<InformationLayer>();
    }
}

namespace Telerik.Windows.Controls.Map
{
    public class InformationLayer : FrameworkElement
    {
        private MapShapeReader reader;

        // The read is queued, so it runs once the page is built.
        public MapShapeReader Reader
        {
            get
            {
                return this.reader;
            }
            set
            {
                this.reader = value;
                Deployment.Current.Dispatcher.BeginInvoke(() => value.Read(this));
            }
        }

        public List<FrameworkElement> Items { get; } = new List<FrameworkElement>();
    }

    public class MapShapeReader
    {
        private static readonly XNamespace Kml = "http://www.opengis.net/kml/2.2";

        public Uri Source { get; set; }

        public event EventHandler<PreviewReadShapesCompletedEventArgs> PreviewReadCompleted;

        /// <summary>
        /// A resource that is missing or is not XML comes as Error, with no shapes.
        /// </summary>
        internal void Read(InformationLayer layer)
        {
            PreviewReadShapesCompletedEventArgs args = new PreviewReadShapesCompletedEventArgs();
            try
            {
                using (Stream stream = Application.GetResourceStream(this.Source))
                {
                    foreach (XElement ring in XDocument.Load(stream).Descendants(Kml + "Polygon").Elements(Kml + "outerBoundaryIs").Elements(Kml + "LinearRing"))
                    {
                        MapPolygon polygon = new MapPolygon();
                        polygon.ExtendedData.SetValue("name", (string)ring.Parent.Parent.Parent.Element(Kml + "name"));
                        foreach (string point in ring.Element(Kml + "coordinates").Value.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
                        {
                            string[] parts = point.Split(',');
                            polygon.Points.Add(new Location(double.Parse(parts[1], CultureInfo.InvariantCulture), double.Parse(parts[0], CultureInfo.InvariantCulture)));
                        }
                        args.Items.Add(polygon);
                    }
                }
            }
            catch (Exception exception)
            {
                args.Items.Clear();
                args.Error = exception;
            }
            this.PreviewReadCompleted?.Invoke(this, args);
            if (args.Error == null)
            {
                layer.Items.AddRange(args.Items);
            }
        }
    }

    public class PreviewReadShapesCompletedEventArgs : EventArgs
    {
        public Exception Error { get; internal set; }

        public List<FrameworkElement> Items { get; } = new List<FrameworkElement>();
    }

    public struct Location
    {
        public Location(double latitude, double longitude)
        {
            this.Latitude = latitude;
            this.Longitude = longitude;
        }

        public double Latitude { get; }

        public double Longitude { get; }
    }

    public class ExtendedData : Dictionary<string, object>
    {
        public void SetValue(string name, object value)
        {
            this[name] = value;
        }
    }

    public class MapShape : FrameworkElement
    {
        public ExtendedData ExtendedData { get; } = new ExtendedData();
    }

    public class MapPolygon : MapShape
    {
        public List<Location> Points { get; } = new List<Location>();
    }
}
