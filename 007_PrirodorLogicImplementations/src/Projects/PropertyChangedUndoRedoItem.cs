/*
 * Records a single property change as an old and a new value, then reverts or reapplies it by
 * setting that property on Source through reflection. The property comes from the base
 * GetProperty. The assignment runs while the undo manager is suspended, so replaying a change does
 * not record another undo item.
 */
using System;
using System.Reflection;
using Prirodor.Libraries.Interfaces;

namespace Prirodor.Logic.Implementations.Projects
{
	public sealed class PropertyChangedUndoRedoItem : UndoRedoItem
	{
		#region Variables

		private readonly IUndoRedoManager undoRedoManager;
		private object oldValue;
		private object newValue;

		#endregion
		
		#region Properties

		public object OldValue
		{
			get
			{
				return this.oldValue;
			}
			set
			{
				this.oldValue = value;
			}
		}

		public object NewValue
		{
			get
			{
				return this.newValue;
			}
			set
			{
				this.newValue = value;
			}
		}

		#endregion

		#region Constructors

		public PropertyChangedUndoRedoItem(IUndoRedoManager undoRedoManager)
		{
			// A manager is required, because every Undo and Redo suspends it.
			this.undoRedoManager = undoRedoManager ?? throw new ArgumentNullException(nameof(undoRedoManager));
		}

		#endregion

		#region undo/redo implementation

		public override void Undo()
		{
			SetPropertyValue(this.OldValue);
		}

		public override void Redo()
		{
			SetPropertyValue(this.NewValue);
		}

		private void SetPropertyValue(object value)
		{
			PropertyInfo prop = GetProperty();

			using (this.undoRedoManager.Suspend())
			{
				prop.SetValue(Source, value, null);
			}
		}

		#endregion
	}
}
