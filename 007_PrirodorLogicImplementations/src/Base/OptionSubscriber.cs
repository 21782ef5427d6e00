/*
 * Holds a fixed pairing of a WPF element, an option key and a callback that takes an option key.
 * All three are set once by the constructor into readonly fields and are only read back through
 * getters, so an instance never changes after creation.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Prirodor.Base.Options;

namespace Prirodor.Logic.Implementations.Base
{
    /// <summary>
    /// Represents one option subscriber.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
    internal sealed class OptionSubscriber
    {
        #region Fields

        private readonly FrameworkElement element;
        private readonly OptionKey key;
        
        /// <summary>
        /// The callback's parameter type matches the key field, so a caller holding the subscriber
        /// can pass its Key to its Method.
        /// </summary>
        private readonly Action<OptionKey> method;

        #endregion

        #region Constructors

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OptionSubscriber(FrameworkElement element, OptionKey settingKey, Action<OptionKey> invokeMethod)
		{
            // No argument is checked here, so a null element, key or callback is stored as given
            // and only surfaces when a caller uses the property.
            this.element = element;
			key = settingKey;
			method = invokeMethod;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the subscriber's element.
		/// </summary>
		public FrameworkElement Element
	    {
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return element; }
	    }

		/// <summary>
		/// Gets the subscriber's key.
		/// </summary>
		public OptionKey Key
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return key; }
		}

        /// <summary>
        /// Gets the subscriber's method.
        /// </summary>
        public Action<OptionKey> Method
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return method; }
        }

	    #endregion
    }
}
