/*
 * Shows the map page and, once its shape reader finishes, copies the code, amount and count of
 * each matching data row into the extended data of the shape whose name equals that code. The view
 * model comes from the page's resources.
 */
using System.Linq;
using System.Windows.Controls;
using Telerik.Windows.Controls.Map;

namespace SilverlightApplication1
{
    public partial class MainPage : UserControl
    {
        private ExampleViewModel model;

        public MainPage()
        {
            InitializeComponent();
            // InitializeComponent must run first, since it loads the XAML that fills Resources.
            this.model = (ExampleViewModel)this.Resources["DataContext"];
        }

        private void MapShapeReader_PreviewReadCompleted(object sender, PreviewReadShapesCompletedEventArgs eventArgs)
        {
            if (eventArgs.Error == null)
            {
                var mapPolygons = eventArgs.Items.OfType<MapPolygon>();

                for (int i = 0; i < mapPolygons.Count(); i++)
                {
                    // Items that are not a MapShape become null and are skipped.
                    var mapShape = eventArgs.Items[i] as MapShape;
                    // The row whose code names the shape, if any.
                    var dataItem = mapShape == null ? null : model.DataItems.FirstOrDefault(item => item.XCategory == (string)mapShape.ExtendedData["name"]);
                    if (dataItem != null)
                    {
                        mapShape.ExtendedData.SetValue("XCategory", dataItem.XCategory);
                        mapShape.ExtendedData.SetValue("XCategoryTooltip", dataItem.XCategoryTooltip.ToString());
                        mapShape.ExtendedData.SetValue("ClaimCount", dataItem.ClaimCount);
                    }
                }
            }
        }
    }
}
