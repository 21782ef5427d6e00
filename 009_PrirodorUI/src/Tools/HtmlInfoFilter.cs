/*
 * Holds one flag for each of five browsers plus a filter mode as bindable state. PropertyChanged
 * is raised with the property's name only when a value actually changes. Each setter compares the
 * new value with its field first, so assigning the same value raises nothing. The nested enum
 * gives each filter mode a localized display name from CommonResources.
 */
using Prirodor.Base.Model;
using Prirodor.Libraries;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Web;
using Common;
using Common.Res;
using Common.WPF;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;

namespace Prirodor.UI.Tools
{
    public sealed class HtmlInfoFilter : INotifyPropertyChanged
    {
        /// <summary>
        /// All five browser flags start false, and _filterType starts at Supported, because 0 is
        /// the enum's default.
        /// </summary>
        private bool _internetExplorer;
        private bool _firefox;
        private bool _chrome;
        private bool _opera;
        private bool _safari;
        private BrowserFilterType _filterType;

        public bool InternetExplorer {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _internetExplorer; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value != _internetExplorer) { _internetExplorer = value; OnPropertyChanged(); } }
        }
        public bool Firefox {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _firefox; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value != _firefox) { _firefox = value; OnPropertyChanged(); } }
        }
        public bool Chrome {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _chrome; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value != _chrome) { _chrome = value; OnPropertyChanged(); } }
        }
        public bool Opera {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _opera; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value != _opera) { _opera = value; OnPropertyChanged(); } }
        }
        public bool Safari {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _safari; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value != _safari) { _safari = value; OnPropertyChanged(); } }
        }
        /// <summary>
        /// Uses the same change check as the flags, so listeners only hear of a real switch between
        /// Supported and NotSupported.
        /// </summary>
        public BrowserFilterType FilterType {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _filterType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value != _filterType) { _filterType = value; OnPropertyChanged(); } }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPropertyChanged([CallerMemberName] String propertyName = null)
        {
            // The null-conditional call does nothing when there are no subscribers, and the event
            // is read only once, so a handler removed in between cannot cause a null reference.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Does no work, so every field keeps its default value as described above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HtmlInfoFilter()
        {
        }

        public enum BrowserFilterType
        {
            /// <summary>
            /// Name is a resource key that is looked up on CommonResources, not the text that is
            /// displayed.
            /// </summary>
            [Display(Name = "BrowserFilterType_Supported", ResourceType = typeof(CommonResources))]
            Supported = 0,
            [Display(Name = "BrowserFilterType_NotSupported", ResourceType = typeof(CommonResources))]
            NotSupported = 1,
        }
    }
}
