// The half of App that the Silverlight build generates from App.xaml.
using System;

namespace SilverlightApplication1
{
    public partial class App
    {
        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new Uri("/SilverlightApplication1;component/App.xaml", UriKind.Relative));
        }
    }
}
