using System;
using System.Collections.Generic;

namespace DevComponents.WPF.Controls
{
	/// <summary>
	/// Keeps at most one helper per element, holding helpers only weakly. Entries whose helper has
	/// been collected are pruned during lookups.
	/// </summary>
	internal class WeakElementHelperList<T>
	{
		private List<WeakReference> _Helpers;

		public void AddHelper(IWeakElementHelper<T> helper)
		{
			// Adding a second helper for the same element throws.
			var helperItem = FindHelper(helper.Element);
			if(helperItem != null)
				throw new InvalidOperationException("Helper for element already exists in the helpers collection.");

			if(_Helpers == null)
				_Helpers = new List<WeakReference>();

			_Helpers.Add(new WeakReference(helper));
		}

		public IWeakElementHelper<T> FindHelper(T element)
		{
			if(_Helpers == null || element == null)
				return null;

			// Search backwards, because we are cleaning up the list as we are going along
			for(int i = _Helpers.Count - 1; i >= 0; i--)
			{
				var weakRef = _Helpers[i];
				if(weakRef.IsAlive)
				{
					// use the Equals method directly on the element
					var helperItem = (IWeakElementHelper<T>)weakRef.Target;
					if(helperItem != null)
					{
						if(!helperItem.Element.Equals(element))
							continue;

						return helperItem;
					}
				}

				// get rid of dead items
				_Helpers.RemoveAt(i);
			}

			return null;
		}
	}
}
