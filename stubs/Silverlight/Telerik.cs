// Stand-in for the tree view control library: the tree view, its items and the hierarchical
// template, only what the application calls.
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Telerik.Windows
{
    public class RadRoutedEventArgs : EventArgs
    {
        public object OriginalSource { get; internal set; }
    }
}

namespace Telerik.Windows.Controls
{
    public class HierarchicalDataTemplate : DataTemplate
    {
        public Binding ItemsSource { get; set; }
    }

    public class RadTreeView : UIElement
    {
        public event EventHandler<RadRoutedEventArgs> Selected;

        public DataTemplate ItemTemplate { get; set; }

        public IEnumerable ItemsSource
        {
            set
            {
                Children.Clear();
                foreach (var data in value ?? Array.Empty<object>())
                    Add(new RadTreeViewItem(data, ItemTemplate));
            }
        }

        internal void OnSelected(RadTreeViewItem item) => Selected?.Invoke(this, new RadRoutedEventArgs { OriginalSource = item });
    }

    public class RadTreeViewItem : UIElement
    {
        readonly UIElement header;

        internal RadTreeViewItem(object data, DataTemplate template)
        {
            DataContext = data;
            Add(header = template.LoadContent());
            if (template is HierarchicalDataTemplate hierarchical && hierarchical.ItemsSource.Evaluate(data) is IEnumerable children)
                foreach (var child in children)
                    Add(new RadTreeViewItem(child, template));
        }

        internal string Text => ((TextBlock)header).Text;

        public string FullPath => Parent is RadTreeViewItem parent ? parent.FullPath + "\\" + Text : Text;

        /// <summary>
        /// Only a setter here, and false is ignored; in the Telerik control IsSelected can be read,
        /// and setting it to false deselects the item.
        /// </summary>
        public bool IsSelected
        {
            set
            {
                if (value)
                    Tree.OnSelected(this);
            }
        }

        RadTreeView Tree => Parent as RadTreeView ?? ((RadTreeViewItem)Parent).Tree;
    }
}
