// The half of MainPage that the Silverlight build generates from MainPage.xaml.
using System;

namespace SilverlightApplication1
{
    public partial class MainPage
    {
        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new Uri("/SilverlightApplication1;component/MainPage.xaml", UriKind.Relative));
        }
    }
}
