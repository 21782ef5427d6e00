using Prirodor.Libraries.Warnings;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Prirodor.UI.Controls
{
    /// <summary>
    ///     Interaction logic for WarningCodesTooltipControl.xaml
    /// </summary>
    public partial class WarningCodesTooltipControl : UserControl
    {
        /// <summary>
        ///     Identifies the <see cref="WarningCodesTooltipControl.AffectedWarningCodes"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AffectedWarningCodesProperty = DependencyProperty.Register(nameof(AffectedWarningCodes), typeof(IEnumerable<WarningCode>), typeof(WarningCodesTooltipControl));

        /// <summary>
        ///     Identifies the <see cref="WarningCodesTooltipControl.PartlyAffectedWarningCodes"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PartlyAffectedWarningCodesProperty = DependencyProperty.Register(nameof(PartlyAffectedWarningCodes), typeof(IEnumerable<WarningCode>), typeof(WarningCodesTooltipControl));

        /// <summary>
        ///     Identifies the <see cref="WarningCodesTooltipControl.AllWarningCodes"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AllWarningCodesProperty = DependencyProperty.Register(nameof(AllWarningCodes), typeof(bool), typeof(WarningCodesTooltipControl));

        /// <summary>
        ///     Gets or sets the <see cref="IEnumerable{WarningCode}"/> of warnings affected.
        /// </summary>
        public IEnumerable<WarningCode> AffectedWarningCodes
        {
            get { return GetValue(AffectedWarningCodesProperty) as IEnumerable<WarningCode>; }
            set { SetValue(AffectedWarningCodesProperty, value); }
        }

        /// <summary>
        ///     Gets or sets the <see cref="IEnumerable{WarningCode}"/> of warnings partly affected.
        /// </summary>
        public IEnumerable<WarningCode> PartlyAffectedWarningCodes
        {
            get { return GetValue(PartlyAffectedWarningCodesProperty) as IEnumerable<WarningCode>; }
            set { SetValue(PartlyAffectedWarningCodesProperty, value); }
        }

        /// <summary>
        ///     Gets or set whether all warnings are affected.
        /// </summary>
        public bool AllWarningCodes
        {
            // The default for a bool dependency property registered without metadata is false, so
            // this cast never sees null.
            get { return (bool)GetValue(AllWarningCodesProperty); }
            set { SetValue(AllWarningCodesProperty, value); }
        }

        /// <summary>
        ///     Creates a new instance of <see cref="WarningCodesTooltipControl"/>.
        /// </summary>
        public WarningCodesTooltipControl()
        {
            InitializeComponent();

            // Visibility is decided once on Loaded, so changes to these properties after loading
            // are not reflected.
            this.Loaded += (o, e) =>
            {
                // Tracks whether any message was shown; only when none was does the "doesn't
                // affect" text appear.
                bool visible = false;

                // AllWarningCodes takes precedence: when it is true, the affected list stays
                // hidden even if codes were supplied, because of the else-if.
                if (AllWarningCodes)
                {
                    _allTextBlock.Visibility = Visibility.Visible;
                    visible = true;
                }

                else if (AffectedWarningCodes != null && AffectedWarningCodes.Any())
                {
                    _disablesTextBlock.Visibility = Visibility.Visible;
                    _disablesItemsControl.Visibility = Visibility.Visible;
                    visible = true;
                }

                // The partly affected list is checked independently, so it can appear together
                // with either the "all" text or the affected list.
                if (PartlyAffectedWarningCodes != null && PartlyAffectedWarningCodes.Any())
                {
                    _partlyTextBlock.Visibility = Visibility.Visible;
                    _partlyItemsControl.Visibility = Visibility.Visible;
                    visible = true;
                }

                if (!visible)
                {
                    _doesntTextBlock.Visibility = Visibility.Visible;
                }
            };
        }
    }
}
