using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevComponents.WPF.Controls
{
    public class AdvTreeDragHandler : DragHandler
    {
        #region Private Variables

        private object _Data;

        #endregion
        #region Properties
        
        /// <summary>Gets the object to transfer in a drag and drop operation</summary>
        public override object Data
        {
            get
            {
                // The data is built once on first access and cached until OnDragComplete clears
                // it. A null result is not cached, so the lookup runs again on every access.
                if (_Data == null)
                    _Data = GetData();
                return _Data;
            }
        }

        /// <summary>Gets the node from which the drag is originating</summary>
        public AdvTreeNode SourceNode
        {
            get;
            private set;
        }

        #endregion
        #region Public Methods
        /// <summary>Clears memory used in the drag and drop operation</summary>
        protected override void OnDragComplete()
        {
            _Data = null;

            base.OnDragComplete();
        }

        /// <summary>If the drag operation is a Move operation, data must be removed from the source</summary>
        protected internal override void RemoveDataFromSource()
        {
            AdvTreeNode sourceNode;
            ItemsCollection collection;

            // If the Data object is not of type IEnumerable, assume it is a single data object
            if (!Data.GetType().IsEnumerable())
            {
                // A single item is removed from the collection that holds its node: the parent
                // node's items, or the tree's root items when the node has no parent.
                sourceNode = OriginalDragSource.GetVisualParent<AdvTreeNode>(null, true, false);
                collection = sourceNode.ParentNode != null ? sourceNode.ParentNode.Items : sourceNode.ParentTree.Items;
                collection.Remove(Data);
            }
            else
            {
                AdvTree sourceTree = (AdvTree)DragSource;

                foreach (object dataItem in (IEnumerable<object>)Data)
                {
                    // Items whose containers cannot be found are skipped and stay in the source.
                    sourceNode = (AdvTreeNode)sourceTree.ItemContainerManager.ContainerFromItem(dataItem, false);
                    if (sourceNode != null)
                        sourceTree.Remove(sourceNode);
                }
            }
        }
        #endregion

        #region Private Methods

        private object GetData()
        {
            // SourceNode is only assigned here, so it stays unset until Data is first read.
            SourceNode = OriginalDragSource.GetVisualParent<AdvTreeNode>(null, true, false);
            if (SourceNode == null)
                return null;

            // If the tree allows multiple selection and items are selected, return the entire set of selected items
            if (SourceNode.ParentTree.SelectionMode != System.Windows.Controls.SelectionMode.Single && SourceNode.ParentTree.SelectedItems.Count > 0)
                return SourceNode.ParentTree.SelectedItems.ToList();

            return SourceNode.Item;
        }
        #endregion
    }
}
