/*
 * Describes a report page's four margins and the unit they are measured in, as an IPagePadding
 * that can be XML-serialized and raises change notifications. Each setter stores the new value and
 * raises PropertyChanged with the property's name only when the value differs. The Display
 * attributes supply localized labels from CommonResources. The constructors cover one shared
 * margin, symmetric pairs and four separate sides, and every value starts at zero centimetres.
 */
using Prirodor.API.Reports;
using Common.Res;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Prirodor.Libraries.Reports.Settings
{
    public sealed class PagePadding : IPagePadding, INotifyPropertyChanged
    {
        #region Properties
        double left = 0;
        [XmlElement("left")]
        [Display(Name = nameof(CommonResources.PagePadding_Left), ResourceType = typeof(CommonResources))]
        public double Left
        {
            get
            {
                return left;
            }
            set
            {
                // The comparison is exact: assigning the same value raises nothing, while NaN
                // never equals itself and so raises PropertyChanged on every assignment.
                if (value != left)
                {
                    left = value;
                    OnPropertyChanged(nameof(Left));
                }
            }
        }

        double top = 0;
        [XmlElement("top")]
        [Display(Name = nameof(CommonResources.PagePadding_Top), ResourceType = typeof(CommonResources))]
        public double Top
        {
            get
            {
                return top;
            }
            set
            {
                if (value != top)
                {
                    top = value;
                    OnPropertyChanged(nameof(Top));
                }
            }
        }

        double right = 0;
        [XmlElement("right")]
        [Display(Name = nameof(CommonResources.PagePadding_Right), ResourceType = typeof(CommonResources))]
        public double Right
        {
            get
            {
                return right;
            }
            set
            {
                if (value != right)
                {
                    right = value;
                    OnPropertyChanged(nameof(Right));
                }
            }
        }

        double bottom = 0;
        [XmlElement("bottom")]
        [Display(Name = nameof(CommonResources.PagePadding_Bottom), ResourceType = typeof(CommonResources))]
        public double Bottom
        {
            get
            {
                return bottom;
            }
            set
            {
                if (value != bottom)
                {
                    bottom = value;
                    OnPropertyChanged(nameof(Bottom));
                }
            }
        }

        /// <summary>
        /// Centimetres unless a unit is set or deserialized.
        /// </summary>
        ReportSizeUnit unit = ReportSizeUnit.Centimeters;
        /// <summary>
        /// Changing Unit leaves the four numbers as they are; nothing in this class converts them.
        /// </summary>
        [XmlElement("unit")]
        [Display(Name = nameof(CommonResources.PagePadding_Unit), ResourceType = typeof(CommonResources))]
        public ReportSizeUnit Unit
        {
            get
            {
                return unit;
            }
            set
            {
                if (value != unit)
                {
                    unit = value;
                    OnPropertyChanged(nameof(Unit));
                }
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised after a side or the unit changes. Handlers always receive a property name,
        /// because every setter passes nameof explicitly.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Constructors
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public PagePadding() : base()
        {
            // Do nothing
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public PagePadding(double margin) : base()
        {
            // Sets all four sides to the same value, e.g. PagePadding(1.5) gives 1.5 on every
            // side. No handler can be attached yet, so these assignments raise nothing observable.
            Left = margin;
            Top = margin;
            Right = margin;
            Bottom = margin;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public PagePadding(double leftRight, double topBottom) : base()
        {
            // Example: PagePadding(2, 1) gives Left = Right = 2 and Top = Bottom = 1.
            Left = leftRight;
            Top = topBottom;
            Right = leftRight;
            Bottom = topBottom;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public PagePadding(double left, double top, double right, double bottom) : base()
        {
            // Arguments follow the left, top, right, bottom order, going clockwise from the left
            // edge.
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
        #endregion

        #region Functions
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override string ToString()
        {
            // Returns an empty string rather than the type name, so any text display of the object
            // shows nothing.
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null-conditional call makes a change with no subscribers a no-op.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
