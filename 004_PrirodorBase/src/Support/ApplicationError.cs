using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml.Serialization;
using Common.Res;
using JetBrains.Annotations;

// ReSharper disable RedundantBoolCompare
// ReSharper disable InconsistentNaming

namespace Prirodor.Base.Support
{
    /// <summary>
    ///     Represents the base information about an application error.
    /// </summary>
    [XmlInclude(typeof(UnhandledError))]
    [XmlInclude(typeof(HandledError))]
    [XmlRoot("error")]
    public abstract class ApplicationError : INotifyPropertyChanged
    {
        /// <summary>
        /// Include defaults to true, so every error goes into the final report unless the user
        /// clears it.
        /// </summary>
        private bool _include;
        /// <summary>
        /// Fixed at construction by the subclass. It cannot change afterwards, because the property
        /// has no setter.
        /// </summary>
        private readonly bool _handled;
        private int _count;
        private string _error;
        private DateTime _created;

        /// <summary>
        ///     Gets the title of the error.
        /// </summary>
        /// <value>
        ///     The title.
        /// </value>
        [Display(Name = nameof(CommonResources.ApplicationError_Title), ResourceType = typeof(CommonResources))]
        [XmlIgnore]
        public abstract String Title { get; set; }


        /// <summary>
        ///     Gets or sets a value indicating whether or not this
        ///     <see cref="ApplicationError" />
        ///     is included in the error report.
        /// </summary>
        [XmlIgnore]
        [Display(Name = nameof(CommonResources.ApplicationError_Include), ResourceType = typeof(CommonResources))]
        public Boolean Include
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _include;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The event is raised only on a real change, which keeps bound views from
                // receiving redundant updates.
                if (value == _include) return;

                _include = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        ///     Gets a value indicating whether this
        ///     <see cref="ApplicationError" />
        ///     is handled.
        /// </summary>
        /// <value>
        ///     <c>true</c> if handled; otherwise, <c>false</c>.
        /// </value>
        [XmlAttribute("handled")]
        [Display(Name = nameof(CommonResources.ApplicationError_Handled), ResourceType = typeof(CommonResources))]
        public Boolean Handled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _handled;
        }

        /// <summary>
        ///     Gets or sets the count of this error.
        /// </summary>
        /// <value>
        ///     The count.
        /// </value>
        [XmlAttribute("count")]
        [Display(Name = nameof(CommonResources.ApplicationError_Count), ResourceType = typeof(CommonResources))]
        public Int32 Count
        {
            // The value is stored as given. A zero or negative count is not rejected here.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _count;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _count = value;
        }

        /// <summary>
        ///     Gets or sets the error text.
        /// </summary>
        /// <value>
        ///     The error.
        /// </value>
        [XmlElement("error")]
        public String Error
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _error;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _error = value;
        }

        /// <summary>
        ///     Gets or sets the time this <see cref="ApplicationError" />
        ///     was created.
        /// </summary>
        /// <value>
        ///     The created.
        /// </value>
        [Display(Name = nameof(CommonResources.ApplicationError_Created), ResourceType = typeof(CommonResources))]
        [XmlAttribute("created")]
        public DateTime Created
        {
            // Serialized as the created attribute, and shown in the text with the "F" pattern.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _created;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _created = value;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ApplicationError" /> class.
        /// </summary>
        /// <param name="handled">
        ///     <c>true</c> if the exception was handled; otherwise, <c>false</c>.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ApplicationError(Boolean handled)
        {
            // Set through the field so no PropertyChanged event fires while the object is being
            // built.
            _include = true;
            // Subclasses decide this value through their base constructor call. UnhandledError and
            // HandledError are the types the serializer knows through XmlInclude.
            _handled = handled;
        }

        /// <summary>
        ///     Converts the item to a report item for the specified <see cref="ApplicationErrorReport" />.
        /// </summary>
        /// <param name="report">
        ///     The <see cref="ApplicationErrorReport" /> that will be used to generate the text of this item
        ///     for the specified report.
        /// </param>
        /// <returns>
        ///     A <see cref="string" /> containing the text of the item as it should appear in
        ///     the <see cref="ApplicationErrorReport.ToString">basic version of the report</see>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string ToString(ApplicationErrorReport report)
        {
            // The base text ignores the report argument. Overrides may use it for report-wide
            // choices.
            var sb = new StringBuilder();

            sb.AppendLine($"{CommonResources.ApplicationError_Handled}: {Handled}");
            sb.AppendLine($"{CommonResources.ApplicationError_Count}: {Count}");
            // "F" formats with the current culture's full date and long time pattern.
            sb.AppendLine($"{CommonResources.ApplicationError_Created}: {Created:F}");
            sb.AppendLine($"{CommonResources.ApplicationError_Error}:");
            // Append rather than AppendLine, so no trailing newline is added. A null Error adds
            // nothing and leaves the heading as the last line.
            sb.Append(Error);

            // TrimEnd removes trailing whitespace, including whitespace at the end of the error
            // text itself, so the report can control spacing between errors.
            return sb.ToString().TrimEnd();
        }

        /// <summary>
        ///     Called when a property value has changed.
        /// </summary>
        /// <param name="propertyName">
        ///     The name of the property that changed.
        ///     This value is optional and
        ///     <see cref="CallerMemberNameAttribute">
        ///         automatically populated
        ///     </see>
        ///     with the current property name.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [NotifyPropertyChangedInvocator]
        protected void OnPropertyChanged([CallerMemberName] String propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>
        ///     Occurs when property value changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
