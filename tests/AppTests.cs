/*
 * Runs the App through the stub runtime and checks what it builds. Each test makes a new App and
 * calls Run, which raises Startup, drains the dispatcher queue and then raises Exit. Because of
 * that order, the map layer is already filled when Run returns. The tests cover the page and its
 * resource, the data tagged onto the shapes, and an exception thrown from a queued action.
 */
using System;
using System.IO;
using System.Windows;
using Telerik.Windows.Controls.Map;
using Xunit;

namespace SilverlightApplication1.Tests
{
    // One class, so that no two tests use the static dispatcher and page at once.
    public class AppTests
    {
        [Fact]
        public void StartShowsMainPageBuiltFromItsXaml()
        {
            App app = new App();
            bool exited = false;
            app.Exit += (sender, e) => exited = true;

            // Exit is raised only after the dispatcher queue is empty, so exited being true shows
            // that Run finished its whole sequence.
            app.Run();

            MainPage page = Assert.IsType<MainPage>(app.RootVisual);
            Assert.IsType<ExampleViewModel>(page.Resources["DataContext"]);
            Assert.True(exited);
        }

        [Fact]
        public void MapTagsEachShapeWithTheRowOfItsCode()
        {
            App app = new App();

            app.Run();

            InformationLayer layer = (InformationLayer)((MainPage)app.RootVisual).FindName("informationLayer");
            // This count holds only after Run, because setting Reader merely queues the KML read
            // on the dispatcher and Run drains that queue.
            Assert.Equal(51, layer.Items.Count);
            // Shape 11 is HI's box; row 11 is GR's, which has no shape.
            MapShape shape = (MapShape)layer.Items[11];
            Assert.Equal("HI", shape.ExtendedData["XCategory"]);
            Assert.Equal("2448", shape.ExtendedData["XCategoryTooltip"]);
            Assert.Equal(3, shape.ExtendedData["ClaimCount"]);
        }

        [Fact]
        public void ErrorOnTheDispatcherIsReportedToThePageAndTheRunGoesOn()
        {
            App app = new App();
            app.Startup += (sender, e) => Deployment.Current.Dispatcher.BeginInvoke(() => throw new InvalidOperationException("bad \"shape\""));
            TextWriter console = Console.Error;
            StringWriter page = new StringWriter();
            Console.SetError(page);
            try
            {
                // Guard rethrows unless the UnhandledException handler sets Handled, so this call
                // returning at all shows the error was handled.
                app.Run();
            }
            finally
            {
                Console.SetError(console);
            }

            // The stub's HtmlWindow.Eval writes its script to Console.Error. The expected text has
            // the message's double quotes turned into single quotes.
            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application bad 'shape'", page.ToString());
        }
    }
}
