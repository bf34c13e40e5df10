/*
 * Static WPF helpers: a two-color selection highlight for panels, and recursive searches down and
 * up the visual tree for the first element of a given type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace FMRTE_GUI.CustomControls
{
    public static class UserControlHelper
    {
        /// <summary>
        /// Selected panels get dark grey (36,36,36); otherwise they get defaultColor, or (50,50,50)
        /// when none is passed. Each call builds new brushes.
        /// </summary>
        public static void SetPanelToSelectedState(Panel panel, bool selected, SolidColorBrush defaultColor = null)
        {
            if (defaultColor == null)
                defaultColor = new SolidColorBrush(Color.FromArgb(255, 50, 50, 50));

            SolidColorBrush greyColor = new SolidColorBrush(Color.FromArgb(255, 36, 36, 36));
            panel.Background = (selected ? greyColor : defaultColor);

        }

        public static T GetChildOfType<T>(DependencyObject depObj)
            where T : DependencyObject
        {
            if (depObj == null) return null;

            // Depth-first: a child's whole subtree is searched before its next sibling, and the
            // first match wins; no match or a null start returns null.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
            {
                var child = VisualTreeHelper.GetChild(depObj, i);

                var result = (child as T) ?? GetChildOfType<T>(child);
                if (result != null) return result;
            }
            return null;
        }

        /// <summary>
        /// Starts at the immediate parent, so child itself is never returned even when it is a T.
        /// </summary>
        public static T FindParent<T>(DependencyObject child)
where T : DependencyObject
        {
            //get parent item
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);

            //we've reached the end of the tree
            if (parentObject == null) return null;

            //check if the parent matches the type we're looking for
            T parent = parentObject as T;
            if (parent != null)
            {
                return parent;
            }
            else
            {
                //use recursion to proceed with next level
                return FindParent<T>(parentObject);
            }
        }
    }
}
