/*
 * Finds the tree node that displays a given data item. A reflection-driven depth-first search over
 * the item graph records the chain of ancestors on a Stack. That path is then replayed through
 * item container managers from the tree root downward to get each level's AdvTreeNode. The search
 * pushes the match first and each ancestor after it while unwinding, so popping yields the
 * root-level item first. The object overloads match by object.Equals and the generic ones by a
 * predicate on items of type T.
 */
using System;
using System.Collections;
using System.Reflection;

namespace DevComponents.WPF.Controls {
    internal static class TreeTraversalHelper {
        public static AdvTreeNode FindNodeForItem(AdvTree tree, object match, bool createIfUnrealized) {
            var path = new Stack();
            // If the item is not in the data graph, no container lookup is attempted.
            if (!FindItemInTree(tree.Items, match, ref path)) { return null; }

            var manager = tree.ItemContainerManager;
            AdvTreeNode result = null;
            while (path.Count > 0 && manager != null) {
                var item = path.Pop();
                // When an ancestor has no container and createIfUnrealized does not make one, this
                // yields null and the whole call returns null.
                var node = manager.ContainerFromItem(item, createIfUnrealized) as AdvTreeNode;
                if (node == null) { break; }

                if (object.Equals(item, match)) {
                    result = node;
                    break;
                }

                // Descend: the next popped item is looked up among this node's own containers.
                manager = node.ItemContainerManager;
            }

            return result;
        }

        public static AdvTreeNode FindNodeForItem<T>(AdvTree tree, Predicate<T> match, bool createIfUnrealized) {
            var path = new Stack();
            var found = FindItemInTree<T>(tree.Items, match, ref path);
            if (found == null) { return null; }

            var manager = tree.ItemContainerManager;
            AdvTreeNode result = null;
            while (path.Count > 0 && manager != null) {
                var item = path.Pop();
                var node = manager.ContainerFromItem(item, createIfUnrealized) as AdvTreeNode;
                if (node == null) { break; }

                // Compared with the item the search returned, since the predicate is not run again
                // here.
                if (item.Equals(found)) {
                    result = node;
                    break;
                }

                manager = node.ItemContainerManager;
            }

            return result;
        }

        public static bool FindItemInTree(this IEnumerable root, object match, ref Stack path) {
            foreach (var item in root) {
                if (object.Equals(item, match)) {
                    path.Push(item);
                    return true;
                }

                // Every public instance property whose type TypeExtensions.IsEnumerable accepts is
                // read and searched as a child collection in reflection order; the first hit wins,
                // and the path only grows on success.
                foreach (var property in item.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)) {
                    if (!TypeExtensions.IsEnumerable(property.PropertyType)) { continue; }

                    var children = property.GetValue(item, null) as IEnumerable;
                    if (children != null && FindItemInTree(children, match, ref path)) {
                        path.Push(item);
                        return true;
                    }
                }
            }

            return false;
        }

        public static T FindItemInTree<T>(this IEnumerable root, Predicate<T> itemMatch, ref Stack path) {
            foreach (var item in root) {
                if (item is T) {
                    var candidate = (T)item;
                    if (itemMatch(candidate)) {
                        path.Push(candidate);
                        return candidate;
                    }
                }

                foreach (var property in item.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)) {
                    if (!TypeExtensions.IsEnumerable(property.PropertyType)) { continue; }

                    var children = property.GetValue(item, null) as IEnumerable;
                    if (children == null) { continue; }

                    var depth = path.Count;
                    var found = FindItemInTree<T>(children, itemMatch, ref path);
                    // A match is recognised by the path having grown, since only a successful
                    // child search pushes onto it.
                    if (path.Count > depth) {
                        path.Push(item);
                        return found;
                    }
                }
            }

            // With no match at any depth the path is left untouched and default(T) is returned,
            // which is null for reference types.
            return default(T);
        }
    }
}
