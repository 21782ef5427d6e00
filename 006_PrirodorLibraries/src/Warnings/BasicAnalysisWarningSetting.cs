/*
 * Holds one analysis warning's user settings: its code, whether it is enabled, and a list of
 * exceptions, plus runtime status about which features disable it. Enabled and the exception list
 * are persisted by XmlSerializer, and each change to them goes to the inherited change tracker and
 * is announced through PropertyChanged. Status and the two feature lists feed UpdateStatusText,
 * which rebuilds StatusText whenever any of them changes. CopyValuesNonGeneric moves the persisted
 * values from one setting to another, including severity and limit where both types have them.
 */
#region Using

using Prirodor.API.Warnings;
using Prirodor.Libraries.Projects;
using Common;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Xml.Serialization;

#endregion

namespace Prirodor.Libraries.Warnings
{
    /// <summary>
    /// These let XmlSerializer recognize and write the derived setting types when they are held
    /// through a BasicAnalysisWarningSetting reference; a derived type missing from this list
    /// cannot be serialized that way.
    /// </summary>
    [XmlInclude(typeof(AnalysisWarningSetting))]
    [XmlInclude(typeof(DaysLimitAnalysisWarningSetting))]
    [XmlInclude(typeof(SecondsLimitAnalysisWarningSetting))]
    [XmlInclude(typeof(SizeLimitAnalysisWarningSetting))]
    [XmlInclude(typeof(TimeLimitAnalysisWarningSetting))]
    public class BasicAnalysisWarningSetting : AChangeTracker, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// New settings start enabled, and XmlSerializer leaves this value unchanged when the
        /// "enabled" attribute is absent.
        /// </summary>
        private bool _enabled = true;
        private WarningStatus _status;
        /// <summary>
        /// The three collections are created once in the constructor and never replaced, so the
        /// handlers attached there stay in effect for the object's lifetime.
        /// </summary>
        private readonly ObservableCollection<string> _disabledByFeatures;
        private readonly ObservableCollection<string> _partlyDisabledByFeatures;
        private readonly ObservableCollection<AnalysisWarningException> _exceptions;
        private string _statusText;
        private WarningCode _code;

        #endregion

        #region Properties

        /// <summary>
        /// Unlike the other persisted properties, Code is neither change-tracked nor announced when
        /// set.
        /// </summary>
        [XmlAttribute("code")]
        public WarningCode Code
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _code;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _code = value;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="BasicAnalysisWarningSetting"/> is enabled.
        /// </summary>
        [XmlAttribute("enabled")]
        public bool Enabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _enabled;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value != _enabled)
                {
                    TrackChange(_enabled, value, nameof(Enabled));
                    _enabled = value;
                    OnPropertyChanged(nameof(Enabled));
                }
            }
        }

        /// <summary>
        /// The list has no public setter; XmlSerializer fills it through the getter, adding each
        /// "i" element found inside "exceptions".
        /// </summary>
        [XmlArrayItem("i")]
        [XmlArray("exceptions")]
        public ObservableCollection<AnalysisWarningException> Exceptions => _exceptions;

        /// <summary>
        /// XmlSerializer reads this Specified property to decide whether to write Exceptions, so an
        /// empty list produces no exceptions element.
        /// </summary>
        [XmlIgnore]
        public bool ExceptionsSpecified => Exceptions.Count > 0;

        /// <summary>
        /// Status is neither persisted nor change-tracked; it is runtime state, and each change to
        /// it also rebuilds StatusText.
        /// </summary>
        [XmlIgnore]
        public WarningStatus Status
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _status;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value != _status)
                {
                    _status = value;
                    OnPropertyChanged(nameof(Status));
                    UpdateStatusText();
                }
            }
        }

        [XmlIgnore]
        public string StatusText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _statusText;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                if (value != _statusText)
                {
                    _statusText = value;
                    OnPropertyChanged(nameof(StatusText));
                }
            }
        }

        [XmlIgnore]
        public ObservableCollection<string> DisabledByFeatures => _disabledByFeatures;

        [XmlIgnore]
        public ObservableCollection<string> PartlyDisabledByFeatures => _partlyDisabledByFeatures;

        #endregion

        #region Events

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BasicAnalysisWarningSetting" /> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BasicAnalysisWarningSetting()
        {
            _disabledByFeatures = new ObservableCollection<string>();
            _partlyDisabledByFeatures = new ObservableCollection<string>();
            _exceptions = new ObservableCollection<AnalysisWarningException>();

            // The feature lists only affect the text, so adding or removing a feature name
            // refreshes StatusText without recording a change.
            _disabledByFeatures.CollectionChanged += (a, b) => { UpdateStatusText(); };
            _partlyDisabledByFeatures.CollectionChanged += (a, b) => { UpdateStatusText(); };
            _exceptions.CollectionChanged += (a, b) => 
            {
                // Each add, remove or clear of an exception passes the event's old and new items
                // to the change tracker, then announces a change to Exceptions.
                TrackCollectionChange(b.OldItems, b.NewItems, ReflectionHelper.GetPropertyName(() => Exceptions));

                OnPropertyChanged(() => Exceptions);
            };
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BasicAnalysisWarningSetting" /> class.
        /// </summary>
        /// <param name="code">The code.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BasicAnalysisWarningSetting(WarningCode code)
            : this()
        {
            Code = code;
        }

        #endregion

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Copies this setting's values (enabled state, exceptions and, where both have them,
        /// severity and limit) into <paramref name="target"/>.
        /// </summary>
        public void CopyValuesNonGeneric(BasicAnalysisWarningSetting target)
        {
            // The target's exception list is cleared and refilled item by item, so its
            // CollectionChanged handler runs for the clear and for every added exception; Code is
            // not copied.
            target.Enabled = Enabled;
            target.Exceptions.Clear();
            foreach (var exception in Exceptions)
            {
                target.Exceptions.Add(exception);
            }
            // Severity and Limit are copied only when both objects have the property; if either
            // side is a plain BasicAnalysisWarningSetting, only Enabled and the exceptions are
            // transferred.
            if (this is AnalysisWarningSetting source && target is AnalysisWarningSetting analysisTarget)
            {
                analysisTarget.Severity = source.Severity;
            }
            if (this is LimitAnalysisWarningSetting limitSource && target is LimitAnalysisWarningSetting limitTarget)
            {
                limitTarget.Limit = limitSource.Limit;
            }
        }

        public override string ToString()
        {
            return Code.GetDisplayName();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateStatusText()
        {
            if (Status == WarningStatus.None)
            {
                StatusText = string.Empty;
                return;
            }

            StringBuilder statusText = new StringBuilder();

            // Each display name is used as a composite format string whose {0} receives the joined
            // feature names; for Disabled with features A and B, the argument is "A; B".
            if (Status.HasFlag(WarningStatus.Disabled))
            {
                statusText.AppendFormat(WarningStatus.Disabled.GetDisplayName(), string.Join("; ", DisabledByFeatures));

                // A line break separates the two messages only when both flags are set, so a
                // single message has no trailing newline.
                if (Status.HasFlag(WarningStatus.PartlyDisabled))
                {
                    statusText.AppendLine();
                }
            }

            if (Status.HasFlag(WarningStatus.PartlyDisabled))
            {
                statusText.AppendFormat(WarningStatus.PartlyDisabled.GetDisplayName(), string.Join("; ", PartlyDisabledByFeatures));
            }

            StatusText = statusText.ToString();
        }

        /// <summary>
        /// Raises the <see cref="E:PropertyChanged" /> event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        [JetBrains.Annotations.NotifyPropertyChangedInvocator]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Gets the property name from a lambda such as () =&gt; Exceptions through
        /// ReflectionHelper and raises PropertyChanged with it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPropertyChanged<T>(System.Linq.Expressions.Expression<Func<T>> propertyExpression)
        {
            OnPropertyChanged(ReflectionHelper.GetPropertyName(propertyExpression));
        }

        #endregion
    }
}
