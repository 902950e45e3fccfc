// What the Silverlight build generates from MainPage.xaml.
using System;
using System.Windows;
using Telerik.Windows.Controls;

namespace SelectedItem_PathToRoot
{
    public partial class MainPage
    {
        internal RadTreeView SampleTreeView;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/SelectedItem_PathToRoot;component/MainPage.xaml", UriKind.Relative));
            this.SampleTreeView = (RadTreeView)this.FindName("SampleTreeView");
        }
    }
}
