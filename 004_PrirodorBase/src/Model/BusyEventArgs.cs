using Prirodor.Base;
using System;
using System.Runtime.CompilerServices;

namespace Prirodor.Base.Model
{
	/// <summary>
	/// Provides data to the <see cref="E:IBusy.Busy" /> event
	/// </summary>
	/// <seealso cref="T:System.EventArgs" />
	public class BusyEventArgs : EventArgs
	{
		/// <summary>
		/// Both fields are readonly and copied at raise time, so handlers see a snapshot of the
		/// state.
		/// </summary>
		private readonly bool isBusy;

		/// <summary>
		/// Holds the content shown while busy; when clearing, it still carries the last busy
		/// content.
		/// </summary>
		private readonly object busyContent;

		/// <summary>
		/// Gets a value indicating whether this instance is busy
		/// </summary>
		public bool IsBusy
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isBusy;
			}
		}

		/// <summary>
		/// The content to display when busy
		/// </summary>
		public object BusyContent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return busyContent;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:Prirodor.Base.Model.BusyEventArgs" /> class
		/// </summary>
		/// <param name="isBusy">A value indicating whether this instance is busy</param>
		/// <param name="busyContent">The busy content to display</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BusyEventArgs(bool isBusy, object busyContent)
		{
			// Stored as given; busyContent may be null.
			this.isBusy = isBusy;
			this.busyContent = busyContent;
		}
	}
}
