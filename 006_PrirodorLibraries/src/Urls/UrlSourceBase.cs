/*
 * Holds the state shared by every URL source: the collected result URLs, whether the source has
 * enough input to load, and whether it was edited since loading. Subclasses supply Type and
 * per-property validation. Their setters call OnPropertyChanged and OnChanged, which sets
 * ChangedSinceLoaded, and they set CanLoadUrls through its protected setter. Data binding reaches
 * validation through the IDataErrorInfo indexer, which forwards to GetError.
 */
using Prirodor.Base;
using AnalysisBase = Prirodor.Base.AnalysisBase;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Prirodor.Libraries.Urls
{
    /// <summary>
    /// XmlSerializer recognizes derived types behind a UrlSourceBase reference only if they are
    /// listed here. Any new subclass has to be added to this list to be serialized.
    /// </summary>
    [XmlInclude(typeof(TextUrlSource))]
    [XmlInclude(typeof(CrawlerUrlSource))]
    [XmlInclude(typeof(SitemapUrlSource))]
    [XmlInclude(typeof(FileUrlSource))]
    public abstract class UrlSourceBase : Prirodor.Libraries.Projects.AChangeTracker, INotifyPropertyChanged, IDataErrorInfo
    {
        #region Props

        #region Abstract

        [XmlIgnore]
        public abstract AnalysisBase.UrlSourceType Type { get; }
        protected abstract System.String GetError(System.String propertyName);

        #endregion

        #region Generic

        /// <summary>
        /// Created once in the constructor and never replaced, so holders of the reference keep
        /// seeing the same collection. It is excluded from XML, so results are not saved with the
        /// source.
        /// </summary>
        private readonly System.Collections.ObjectModel.ObservableCollection<System.String> _resultUrls = null;
        [XmlIgnore]
        public System.Collections.ObjectModel.ObservableCollection<System.String> ResultUrls
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._resultUrls;
            }
        }


        private System.Boolean _canLoadUrls = false;
        [XmlIgnore]
        public System.Boolean CanLoadUrls
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._canLoadUrls;
            }
            // Protected so only subclasses decide readiness. It raises PropertyChanged but not
            // OnChanged, so a readiness flip alone never marks the source as edited.
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set {
                if (value != this._canLoadUrls)
                {
                    this._canLoadUrls = value;
                    this.OnPropertyChanged("CanLoadUrls");
                }
            }
        }

        /// <summary>
        /// Set true by OnChanged on each real property edit. Nothing in this class resets it, so
        /// clearing it is left to callers through the public setter.
        /// </summary>
        private System.Boolean _changedSinceLoaded = false;
        [XmlIgnore]
        public System.Boolean ChangedSinceLoaded
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._changedSinceLoaded;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (value != this._changedSinceLoaded)
                {
                    this._changedSinceLoaded = value;
                    this.OnPropertyChanged("ChangedSinceLoaded");
                }
            }
        }

        #endregion

        #region Events

        private System.ComponentModel.PropertyChangedEventHandler _propertyChanged = null;
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // Combines the new handler with a snapshot and publishes it only if the field
                // still holds that snapshot. If another thread swapped the field meanwhile, the
                // loop retries with the newer list, so no handler is lost.
                System.ComponentModel.PropertyChangedEventHandler current = this._propertyChanged, combined, previous;
                do
                {
                    previous = current;
                    combined = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this._propertyChanged, combined, previous);
                } while ((object)current != (object)previous);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                System.ComponentModel.PropertyChangedEventHandler current = this._propertyChanged, removed, previous;
                do
                {
                    previous = current;
                    // Uses the same compare-and-retry loop as add, so concurrent removals cannot
                    // overwrite each other.
                    removed = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this._propertyChanged, removed, previous);
                } while ((object)current != (object)previous);
            }
        }

        #endregion

        #endregion

        #region Methods

        #region Error

        [XmlIgnore]
        public System.String this[System.String columnName]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Each property name goes to the subclass's GetError. A null result means the
                // property is valid.
                return this.GetError(columnName);
            }
        }

        [XmlIgnore]
        public System.String Error
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Always null: validation here is per property only, with no object-level error.
                return null;
            }
        }
        #endregion

        #region Events

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnPropertyChanged([CallerMemberName] System.String propertyName = null)
        {
            // The null-conditional reads the handler field once. With no subscribers nothing is
            // raised, and a concurrent unsubscribe cannot null it between the check and the call.
            this._propertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnChanged()
        {
            // Goes through the property setter, so the first edit raises a ChangedSinceLoaded
            // notification. Later edits find it already true and raise none.
            this.ChangedSinceLoaded = true;
        }

        #endregion
        #endregion

        #region Constructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected UrlSourceBase() : base()
        {
            this._resultUrls = new System.Collections.ObjectModel.ObservableCollection<System.String>();
        }
        #endregion
    }
}
