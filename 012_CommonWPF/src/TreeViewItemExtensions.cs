/*
 * Works out how deeply a TreeViewItem is nested by walking up the visual tree from item to item.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Common.WPF
{
    public static class TreeViewItemExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
          public static int GetDepth(this TreeViewItem item) {
            TreeViewItem parent;
            // Recursive: the depth is one more than the parent's depth. Example: an item directly
            // under a top-level item gets 0 + 1 = 1.
            while ((parent = GetParent(item)) is not null) { 
                  return parent.GetDepth() + 1; 
            } 
            return 0; 
        } 

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static TreeViewItem GetParent(TreeViewItem item) { 
            DependencyObject parent = VisualTreeHelper.GetParent(item); 
            // Skips the visual elements between items. Reaching the TreeView returns null, which
            // makes top-level items depth 0.
            while (parent is not null && parent is not TreeViewItem && parent is not TreeView) {
                  parent = VisualTreeHelper.GetParent(parent); 
            } 
            return parent as TreeViewItem; 
        } 
    }
}
