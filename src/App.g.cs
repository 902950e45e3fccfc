// What the Silverlight build generates from App.xaml.
using System;
using System.Windows;

namespace SelectedItem_PathToRoot
{
    public partial class App
    {
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/SelectedItem_PathToRoot;component/App.xaml", UriKind.Relative));
        }
    }
}
