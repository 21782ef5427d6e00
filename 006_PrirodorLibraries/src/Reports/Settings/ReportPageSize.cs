using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.ComponentModel;
using JetBrains.Annotations;

namespace Prirodor.Libraries.Reports.Settings
{
    using Prirodor.API.Reports;
    using Common;
    using Common.Res;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;
    using System.ComponentModel;
    


    /// <summary>
    /// Represents object which contains information about page size in a report.
    /// </summary>
    public sealed class ReportPageSize : IReportPageSize, INotifyPropertyChanged
    {
        #region [ Events ]

        /// <summary>
        /// Event raised when property has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion // [ Events ]


        #region [ Properties ]

        /// <summary>
        /// Gets or sets identifier of the page size
        /// </summary>
        [Display(Name = nameof(CommonResources.ReportPageSize_Name), ResourceType = typeof(CommonResources))]
        [XmlElement("name")]
        public string Name
        {
            get => _name;
            set
            {
                // Events fire only on a real change, so assigning the same value again does not
                // refresh bound views.
                if (value != _name)
                {
                    _name = value;
                    RaisePropertyChanged();
                }
            }
        } // Name


        /// <summary>
        /// Gets or sets unit being used when defining size of the page.
        /// </summary>
        [XmlElement("unit")]
        [Display(Name = nameof(CommonResources.ReportPageSize_Unit), ResourceType = typeof(CommonResources))]
        public ReportSizeUnit Unit
        {
            get => _unit;
            set
            {
                if (value != _unit)
                {
                    _unit = value;
                    RaisePropertyChanged();
                }
            }
        } // Unit


        /// <summary>
        /// Gets or sets width of the page.
        /// </summary>
        [XmlElement("width")]
        [Display(Name = nameof(CommonResources.ReportPageSize_Width), ResourceType = typeof(CommonResources))]
        public double Width
        {
            get => _width;
            set
            {
                // Compared with !=, so NaN never equals itself and assigning NaN raises the event
                // every time.
                if (value != _width)
                {
                    _width = value;
                    RaisePropertyChanged();
                }
            }
        } // Width


        /// <summary>
        /// Gets or sets height of the page.
        /// </summary>
        [Display(Name = nameof(CommonResources.ReportPageSize_Height), ResourceType = typeof(CommonResources))]
        [XmlElement("height")]
        public double Height
        {
            get => _height;
            set
            {
                if (value != _height)
                {
                    _height = value;
                    RaisePropertyChanged();
                }
            }
        } // Height


        /// <summary>
        /// Gets \ sets value indicating whether current object is readonly and cannot be edited.
        /// </summary>
        [XmlIgnore]
        public bool IsReadOnly
        {
            get => _isReadonly;
            set
            {
                if (value != _isReadonly)
                {
                    _isReadonly = value;
                    RaisePropertyChanged();
                }
            }
        } // IsReadOnly

        #endregion // [ Properties ]


        #region [ Constructors ]

        /// <summary>
        /// Initializes instance of <see cref="ReportPageSize"/>
        /// </summary>
        public ReportPageSize()
        {}

        
        /// <summary>
        /// Initializes instance of <see cref="ReportPageSize"/>
        /// </summary>
        /// <param name="name">Identifier of object.</param>
        /// <param name="width">Width of the page.</param>
        /// <param name="height">Height of the page.</param>
        /// <param name="unit">Unit.</param>
        /// <param name="isReadonly">Flag indicating whether object is editable or not?</param>
        public ReportPageSize(string name, double width, double height, ReportSizeUnit unit,
            bool isReadonly = true)
        {
            // Whitespace-only names are rejected as well as null and empty, because Name is the
            // identifier and the display text; the parameterless constructor skips this check so
            // the XML serializer can create the object and leave Name null until it is read.
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentNullOrWhiteSpaceException(nameof(name));
            }

            // The setters run here too, but no handler can be attached yet, so these assignments
            // raise no events.
            Name = name;
            Width = width;
            Height = height;
            Unit = unit;
            // IsReadOnly is set last and is marked XmlIgnore, so it is never saved; a size read
            // back from XML is always editable unless the caller sets the flag again.
            IsReadOnly = isReadonly;
        }

        #endregion // [ Constructors ]


        #region [ Public methods ]

        /// <summary>
        /// Gets textual representation of the object.
        /// </summary>
        public override string ToString()
        {
            // Built-in sizes show their dimensions, e.g. "A4 210x297 (mm)" when Width is 210,
            // Height 297 and the unit's description is "mm"; editable sizes show only Name, so a
            // user-chosen name is not followed by numbers the user can change.
            return IsReadOnly 
                ? $"{Name} {Width}x{Height} ({EnumHelper.GetDescription(Unit)})" 
                : Name;
        }

        #endregion // [ Public methods ]


        #region [ Private methods ]

        /// <summary>
        /// Raise <see cref="PropertyChanged"/> event.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        private void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The event is copied before the null check, so a handler removed on another thread
            // cannot cause a null call; the name comes from CallerMemberName, so each setter
            // reports its own property.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        } // RaisePropertyChanged

        #endregion // [ Private methods ]


        #region [ Fields ]

        private string _name;
        private ReportSizeUnit _unit;
        private double _width;
        private double _height;
        private bool _isReadonly;

        #endregion // [ Fields ]
    } // ReportPageSize
} // Prirodor.Libraries.Reports.Settings
