// Stand-in for the Silverlight browser plug-in: it runs App and prints the map's shapes.
using System;
using System.Linq;
using System.Windows;
using Telerik.Windows.Controls.Map;

internal static class Host
{
    private static void Main()
    {
        Application app = new SilverlightApplication1.App();
        app.Run();
        FrameworkElement page = app.RootVisual as FrameworkElement;
        if (page == null)
        {
            return;
        }
        InformationLayer layer = (InformationLayer)page.FindName("informationLayer");
        foreach (MapPolygon shape in layer.Items.OfType<MapPolygon>())
        {
            Console.WriteLine(shape.Points.Count + " points" + string.Concat(shape.ExtendedData.Select(pair => ", " + pair.Key + "=" + pair.Value)));
        }
    }
}
