using System.Windows;
using System.Windows.Media;

namespace CheckDrive.Helpers
{
    /// <summary>
    ///     Contains necessary methods to easily traverse up visual trees using a recursive approach
    /// </summary>
    public static class XamlTreeHelper
    {
        /// <summary>
        ///     Tries to find the visual parent of the given type
        /// </summary>
        /// <typeparam name="T">The type of class to look for</typeparam>
        /// <param name="obj">The object search in</param>
        /// <param name="parent">The resulting parent</param>
        /// <returns>True iff a parent of type T was found</returns>
        public static bool FindVisualParent<T>(DependencyObject obj, out T? parent) where T : DependencyObject
        {
            // GetParentObject returns null for a root, which ends the recursion below; a null obj
            // also yields false instead of throwing.
            DependencyObject? objParent = obj.GetParentObject();
            // Set before the null check so the out parameter is assigned on every path, null when
            // nothing was found.
            parent = objParent as T;

            if (objParent == null)
            {
                return false;
            }

            // Short-circuits on the nearest match, so the closest ancestor of type T wins rather
            // than the outermost one.
            return parent != null || FindVisualParent(objParent, out parent);
        }

        /// <summary>
        ///     Tries to find the logical parent of the given type
        /// </summary>
        /// <typeparam name="T">The type of class to look for</typeparam>
        /// <param name="obj">The object search in</param>
        /// <param name="parent">The resulting parent</param>
        /// <returns>True iff a parent of type T was found</returns>
        public static bool FindLogicalParent<T>(DependencyObject obj, out T? parent) where T : DependencyObject
        {
            // Unlike the visual search, this climbs only the logical tree, so elements reached
            // solely through templates are not found.
            DependencyObject? objParent = LogicalTreeHelper.GetParent(obj);
            parent = objParent as T;

            if (objParent == null)
            {
                return false;
            }

            // Each level recurses once, so depth grows with tree height; WPF trees are shallow
            // enough for this.
            return parent != null || FindLogicalParent(objParent, out parent);
        }

        /// <summary>
        ///     A static helper method to get the parent no matter which visual tree we should move up through
        /// </summary>
        /// <param name="child">Child we'll be moving up through</param>
        /// <returns>Parent object</returns>
        public static DependencyObject? GetParentObject(this DependencyObject child)
        {
            if (child == null)
            {
                return null;
            }

            // ContentElements are not Visuals, so VisualTreeHelper cannot be used on them; their
            // parent comes from the content host first.
            if (child is ContentElement contentElement)
            {
                DependencyObject? parent = ContentOperations.GetParent(contentElement);
                return parent ?? (contentElement as FrameworkContentElement)?.Parent;
            }

            if (child is FrameworkElement frameworkElement)
            {
                DependencyObject? parent = frameworkElement.Parent;

                // A FrameworkElement with no logical parent, such as template content, falls
                // through to the visual parent.
                if (parent != null)
                {
                    return parent;
                }
            }

            // Throws for objects that are neither Visual nor Visual3D, which the ContentElement
            // branch above avoids.
            return VisualTreeHelper.GetParent(child);
        }
    }
}
