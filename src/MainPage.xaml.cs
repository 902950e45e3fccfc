/*
 * Page code that binds the tree view to a sample hierarchy and writes the full path of each
 * selected tree item to the debug output.
 */
using System.Windows.Controls;
using System.Diagnostics;
using Telerik.Windows;
using Telerik.Windows.Controls;

namespace SelectedItem_PathToRoot
{
    public partial class MainPage : UserControl
    {
        /// <summary>
        /// One view model instance is created with the page and kept for its lifetime.
        /// </summary>
        SampleViewModel sampleVM = new SampleViewModel();

        public MainPage()
        {
            InitializeComponent();
            this.SampleTreeView.DataContext = sampleVM;
        }

        private void SampleTreeView_Selected(object sender, RadRoutedEventArgs e)
        {
            var selectedItem = e.OriginalSource as RadTreeViewItem;
            Debug.WriteLine(selectedItem.FullPath);
        }
    }
}
