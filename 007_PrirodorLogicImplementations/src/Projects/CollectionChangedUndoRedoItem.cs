using System;
using System.Collections;
using Prirodor.Libraries.Interfaces;

namespace Prirodor.Logic.Implementations.Projects
{
    public sealed class CollectionChangedUndoRedoItem : UndoRedoItem
    {
        private readonly IUndoRedoManager undoRedoManager;

        public IList OldItems { get; set; }
        public IList NewItems { get; set; }

        public CollectionChangedUndoRedoItem(IUndoRedoManager undoRedoManager)
        {
            this.undoRedoManager = undoRedoManager ?? throw new ArgumentNullException(nameof(undoRedoManager));
        }

        public override void Undo()
        {
            // Undo puts the old items back before taking the new ones out, and Redo does the
            // reverse, so a replace round-trips either way.
            IList list = GetInnerCollection();
            UndoOrRedo(list, this.OldItems, true);
            UndoOrRedo(list, this.NewItems, false);
        }

        public override void Redo()
        {
            IList list = GetInnerCollection();
            UndoOrRedo(list, this.OldItems, false);
            UndoOrRedo(list, this.NewItems, true);
        }

        private void UndoOrRedo(IList list, IList items, bool undo)
        {
            if (items == null)
                return; //The item is basically already undone / redone.
            /*
             I know that this method may be a bit wired, but I need that methode to handle both
             the undo method as well as the redo method. Thats why I have the last bool parameter.
            */
            using (undoRedoManager.Suspend())
            {
                foreach (object item in items)
                {
                    // Items are added at the end, so their original positions in the list are not
                    // restored.
                    if (undo)
                        list.Add(item);
                    else
                        list.Remove(item);
                }
            }

        }

        private IList GetInnerCollection()
        {
            // Throws when the property's value is null or does not implement IList.
            IList list = this.GetProperty().GetValue(this.Source, null) as IList;
            if (list == null)
                throw new ArgumentException(string.Format("The property '{0}' does not exists on the source '{1}'", this.PropertyName, this.Source.GetType()));
            return list;
        }
    }
}
