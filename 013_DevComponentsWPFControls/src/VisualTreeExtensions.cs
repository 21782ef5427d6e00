using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Linq;
using System;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Provides method and properties to assist with walking through visual and logical trees
    /// </summary>
    public static class VisualTreeExtensions
    {

        #region Public Methods

        /// <summary>
        /// Performs hit-testing on the specified element and any of its children for elements oF specified type
        /// </summary>	
        /// <param name="element">The <see cref="UIElement"/> to use for hit testing</param>
        /// <param name="position">A <see cref="Point"/> representing the position relative to the specified element to perform hit-testing</param>
        /// <param name="condition">An optional precondition that must be met for each element.</param>
        /// <typeparam name="T">The type of <see cref="DependencyObject"/> to test against</typeparam>
        /// <returns>The <see cref="DependencyObject"/> under one or more target positions or null if none is found</returns>
        public static IEnumerable<T> HitTestForAll<T>(this UIElement element, Point position, Predicate<T> condition = null) where T : UIElement
        {
            // A zero margin means the point must lie inside each element's own bounds.
            return HitTestForAll<T>(element, position, new Thickness(0), condition);
        }

        /// <summary>
        /// Performs hit-testing on the specified element and any of its children for elements oF specified type, on or within a
        /// specified margin around a target point
        /// </summary>	
        /// <param name="element">The <see cref="UIElement"/> to use for hit testing</param>
        /// <param name="position">A <see cref="Point"/> representing the position relative to the specified element to perform hit-testing</param>
        /// <param name="margin">An optional expansion of the hit test area around the specified target point</param>
        /// <param name="condition">An optional precondition that must be met for each element.</param>    
        /// <typeparam name="T">The type of <see cref="DependencyObject"/> to test against</typeparam>
        /// <returns>The <see cref="DependencyObject"/>s under one or more target positions</returns>
        public static IEnumerable<T> HitTestForAll<T>(this UIElement element, Point position, Thickness margin, Predicate<T> condition = null) where T : UIElement
        {

            // Descendants only, not the element itself, and in breadth-first order; the query is
            // lazy, so it is evaluated against the tree as it is when enumerated.
            return from hit in GetVisuals<T>(element, condition) let pos = element.TranslatePoint(position, hit) where hit.IsPointWithin(pos, margin) select hit;

        }

        /// <summary>
        /// Performs hit-testing on the specified element and any of its children for elements oF specified type
        /// </summary>	
        /// <param name="element">The <see cref="UIElement"/> to use for hit testing</param>
        /// <param name="position">A <see cref="Point"/> representing the position relative to the specified element to perform hit-testing</param>
        /// <param name="condition">An optional precondition that must be met for each element.</param>
        /// <typeparam name="T">The type of <see cref="DependencyObject"/> to test against</typeparam>
        /// <returns>The <see cref="DependencyObject"/> under the target position or null if none is found</returns>
        public static T HitTestForOne<T>(this UIElement element, Point position, Predicate<T> condition = null) where T : UIElement
        {

            // Being breadth-first, this returns the shallowest match, not the topmost one in
            // z-order.
            return HitTestForAll<T>(element, position, condition).FirstOrDefault();

        }

        /// <summary>
        /// Performs hit-testing on the specified element and any of its children for elements oF specified type, on or within a
        /// specified margin around a target point
        /// </summary>	
        /// <param name="element">The <see cref="UIElement"/> to use for hit testing</param>
        /// <param name="position">A <see cref="Point"/> representing the position relative to the specified element to perform hit-testing</param>
        /// <param name="margin">An optional expansion of the hit test area around the specified target point</param>
        /// <param name="condition">An optional precondition that must be met for each element.</param>    
        /// <typeparam name="T">The type of <see cref="DependencyObject"/> to test against</typeparam>
        /// <returns>The <see cref="DependencyObject"/> under the target position or null if none is found</returns>
        public static T HitTestForOne<T>(this UIElement element, Point position, Thickness margin, Predicate<T> condition = null) where T : UIElement
        {

            return HitTestForAll<T>(element, position, margin, condition).FirstOrDefault();

        }

        /// <summary>
        /// Retrieves the visual root of the current <see cref="DependencyObject"/> which is either the current instance
        /// or the root visual ancestor.
        /// </summary>
        /// <param name="descendent">The <see cref="DependencyObject"/> to use to find the visual root</param>
        /// <returns>Either the current instance or its root visual ancestor</returns>
        public static DependencyObject GetVisualRoot(this DependencyObject descendent)
        {

            var parent = descendent;
            var result = descendent;

            // Follows visual parents only, except that content elements which are not visuals
            // follow their logical parent, so for a popup's content the root is the popup's own
            // root, not the window.
            while (null != (parent = GetParent(parent, !(parent is Visual || parent is Visual3D))))
            {
                result = parent;
            }

            return result;

        }

        /// <summary>
        /// Tests an element to determine if it has a particular parentage
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/> to inspect</param>
        /// <param name="visualParent">The parent <see cref="UIElement"/> to look for in the visual tree</param>
        /// <param name="includeLogicals">Whether or not to include logical parents in the testing</param>
        /// <returns>True if the element has the specified visual parent, otherwise false</returns>
        public static Boolean IsVisualDescendentOf(this DependencyObject element, UIElement visualParent, Boolean includeLogicals = false)
        {
            if (null == element)
            {
                return false;
            }

            var temp = GetParent(element, includeLogicals);

            while (null != temp)
            {
                // Starts from the parent, so an element is never counted as its own descendant.
                if (temp.Equals(visualParent))
                {
                    return true;
                }

                temp = GetParent(temp, includeLogicals);

            }

            return false;

        }

        /// <summary>
        /// Tests an element to determine if it has any of the suggested parent types.
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/> to inspect</param>
        /// <param name="includeSelf">Whether or not to include the element being analyzed</param>
        /// <param name="targetTypes">An array of possible <see langword="Type"/>s to be tested as parents</param>
        /// <returns>True if the element has any of the suggested <see langword="Type"/>s as a parent, otherwise false</returns>
        public static Boolean IsVisualDescendentOf(this DependencyObject element, Boolean includeSelf, params Type[] targetTypes)
        {
            if (null == element)
            {
                return false;
            }

            // The types must match exactly; derived types do not match.
            var o = (includeSelf ? element : GetParent(element, false));

            while (null != o)
            {

                var type = o.GetType();

                foreach (var t in targetTypes)
                {

                    if (type == t)
                    {
                        return true;
                    }

                }

                o = GetParent(o, false);

            }

            return false;

        }

        /// <summary>
        /// Tests an element to determine if it has any a matching <see cref="Type.FullName"/> in the visual tree ancestry.
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/> to inspect</param>
        /// <param name="includeSelf">Whether or not to include the element being analyzed</param>
        /// <param name="parentTypeFullName">The full name for the <see langword="Type"/> to test for in the visual tree ancestry</param>
        /// <returns>True if the element has a matching <see cref="Type.FullName"/> as a parent, otherwise false</returns>
        public static Boolean IsVisualDescendentOf(this DependencyObject element, Boolean includeSelf, String parentTypeFullName)
        {
            if (null == element)
            {
                return false;
            }

            // The name is compared with the ordinal == on FullName, so the names of generic or
            // nested types must match exactly.
            var o = includeSelf ? element : GetParent(element, false);

            while (null != o)
            {

                var type = o.GetType();
                var name = type.FullName;

                if (name == parentTypeFullName)
                {
                    return true;
                }

                o = GetParent(o, false);

            }

            return false;

        }

        /// <summary>
        /// Gets the parent of the specified <see cref="DependencyObject"/> in the WPF visual tree
        /// </summary>
        /// <typeparam name="T">The type of element to search for</typeparam>
        /// <param name="descendent">The <see cref="DependencyObject"/> to get the parent of</param>
        /// <param name="includeDescendent">Whether or not to use the specified descendent in the condition evaluation</param>
        /// <returns>The parent <see cref="FrameworkElement"/> of the descendant</returns>
        public static T GetVisualParent<T>(this DependencyObject descendent, Boolean includeDescendent) where T : class
        {
            // Logical parents are always included by this overload.
            return GetVisualParent<T>(descendent, null, true, includeDescendent);
        }

        /// <summary>
        /// Gets the parent of the specified <see cref="DependencyObject"/> in the WPF visual tree
        /// where an optional <see cref="Func{T,Result}"/> evaluates to true
        /// </summary>
        /// <typeparam name="T">The type of element to search for</typeparam>
        /// <param name="condition">An optional condition for the parent object</param>
        /// <param name="descendent">The <see cref="DependencyObject"/> to get the parent of</param>
        /// <param name="includeLogicals">Whether or not to include logical parents</param>
        /// <param name="includeDescendent">Whether or not to use the specified descendent in the condition evaluation</param>
        /// <returns>The parent <see cref="FrameworkElement"/> of the descendant which meets the condition</returns>
        public static T GetVisualParent<T>(this DependencyObject descendent, Func<T, Boolean> condition = null, Boolean includeLogicals = true, bool includeDescendent = false) where T : class
        {
            if (null == descendent)
            {
                return null;
            }

            // At each step the visual parent is preferred, and the logical parent is used only
            // when there is no visual parent.
            var currentParent = includeDescendent ? descendent : GetParent(descendent, includeLogicals);

            while (null != currentParent)
            {

                var parent = currentParent as T;

                if (null != parent)
                {

                    // A match of type T that fails the condition does not stop the walk; the
                    // search goes on above it.
                    if (null == condition || condition(parent))
                    {
                        return parent;
                    }

                }

                currentParent = GetParent(currentParent, includeLogicals);

            }

            return null;

        }

        /// <summary>
        /// Gets the parent of the current <see cref="DependencyObject"/>
        /// </summary>
        /// <param name="element">The <see cref="DependencyObject"/> to get the parent of</param>
        /// <param name="includeLogical">Whether or not to include logical parents</param>
        /// <returns>The parent of the descendent</returns>
        static DependencyObject GetParent(DependencyObject element, Boolean includeLogical)
        {

            var parent = default(DependencyObject);

            // VisualTreeHelper.GetParent throws for objects that are not visuals, such as content
            // elements, so only Visual and Visual3D are passed to it.
            if (element is Visual || element is Visual3D)
            {
                parent = VisualTreeHelper.GetParent(element);
            }

            if (null == parent)
            {

                if (includeLogical)
                {
                    parent = LogicalTreeHelper.GetParent(element);
                }

            }

            return parent;

        }

        /// <summary>
        /// Retrieves the first descendent of the specified type in the visual tree, or <see langword="null"/> if none is found.
        /// </summary>
        /// <typeparam name="T">The <see cref="Type"/> of item to find in the visual tree.</typeparam>
        /// <param name="root">The <see cref="DependencyObject"/> to use as the starting point to search for the specified item.</param>
        /// <param name="condition">An optional condition to place on the item.</param>
        /// <returns>The first ancestor of the specified type, if any exists, otherwise <see langword="null"/>.</returns>
        public static T GetFirstDescendent<T>(this DependencyObject root, System.Predicate<T> condition = null) where T : class
        {

            return root.GetVisuals(condition).FirstOrDefault();

        }

        /// <summary>
        /// Gets any or all visual (not logical) children of the specified <see cref="DependencyObject"/> of the specified type
        /// that contain the specified parent element as a templated parent or pass the specified optional predicate.
        /// </summary>
        /// <typeparam name="T">The <see cref="Type"/> of the children in the visual tree to return.</typeparam>
        /// <param name="templatedParent">The parent element of a template in which we wish to search for matching children</param>
        public static IEnumerable<T> GetTemplatedVisuals<T>(this DependencyObject templatedParent) where T : DependencyObject
        {

            // A search by levels that stops descending below any child whose TemplatedParent is
            // another element.
            var children = GetVisualChildren(templatedParent).OfType<FrameworkElement>().ToArray();

            do
            {

                for (int i = 0; i < children.Length; i++)
                {

                    FrameworkElement child = children[i];

                    if (child.TemplatedParent == templatedParent)
                    {

                        var hit = child as T;

                        if (null != hit)
                        {
                            yield return hit;
                        }

                    }
                    else
                    {
                        // Nulled entries give no children in the next level, because
                        // GetVisualChildren ignores null, which cuts off that branch.
                        children[i] = null;
                    }

                }

            } while ((children = GetVisualChildren(children).OfType<FrameworkElement>().ToArray()).Length > 0);

        }

        /// <summary>
        /// Gets any or all visual (not logical) descendents of the specified <see cref="DependencyObject"/> of the specified type
        /// that pass the specified optional predicate.
        /// </summary>
        /// <typeparam name="T">The <see cref="Type"/> of the descendents in the visual tree to return.</typeparam>
        /// <param name="root">The item from which to start the search for visual descendents in the tree.</param>
        /// <param name="condition">An optional condition that the items being returned must evaluate to <see langword="true"/> to be returned.</param>
        public static IEnumerable<T> GetVisuals<T>(this DependencyObject root, Predicate<T> condition = null) where T : class
        {
            // Levels are materialized one at a time, so memory grows with the width of the widest
            // level; an empty tree ends after one pass.
            var children = GetVisualChildren(root).ToArray();

            do
            {

                for (var i = 0; i < children.Length; i++)
                {

                    var child = children[i];
                    var hit = child as T;

                    if (null != hit && (null == condition || condition(hit)))
                    {
                        yield return hit;
                    }

                }

            } while ((children = GetVisualChildren(children).ToArray()).Length > 0);

        }

        /// <summary>
        /// Gets the visual children of the specified <see cref="DependencyObject"/>
        /// </summary>
        /// <param name="parent">The <see cref="DependencyObject"/> to retrieve the children of</param>
        /// <returns>The visual children of the target parent</returns>
        static IEnumerable<DependencyObject> GetVisualChildren(DependencyObject parent)
        {
            if (null != parent)
            {

                var count = VisualTreeHelper.GetChildrenCount(parent);

                for (int i = 0; i < count; i++)
                {
                    yield return VisualTreeHelper.GetChild(parent, i);
                }

            }
        }

        /// <summary>
        /// Gets the visual children of the specified collection of <see cref="DependencyObject"/>'s
        /// </summary>
        /// <param name="parents">The parents to retrieve the children of</param>
        /// <returns>The visual children of the target parents</returns>
        static IEnumerable<DependencyObject> GetVisualChildren(IEnumerable<DependencyObject> parents)
        {

            var result = Enumerable.Empty<DependencyObject>();

            // Concat chains are lazy and are forced by the ToArray that calls this.
            return parents.Aggregate(result, (current, parent) => current.Concat(GetVisualChildren(parent)));

        }

        #endregion

    }
}
