using Prirodor.Base;
using Prirodor.Libraries.Http;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Prirodor.UI.Controls
{
    /// <summary>
    ///     Interaction logic for UrlParameterControl.xaml
    /// </summary>
    public partial class UrlParameterControl : UserControl
    {
        /// <summary>
        ///     Identifies the <see cref="UrlParameterControl.Index"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IndexProperty = DependencyProperty.Register(nameof(Index), typeof(int?), typeof(UrlParameterControl), new PropertyMetadata(new PropertyChangedCallback(OnPropertyChanged)));

        /// <summary>
        ///     Identifies the <see cref="UrlParameterControl.Compare"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CompareProperty = DependencyProperty.Register(nameof(Compare), typeof(IEnumerable<UrlParameter>), typeof(UrlParameterControl), new PropertyMetadata(new PropertyChangedCallback(OnPropertyChanged)));

        /// <summary>
        ///     Identifies the <see cref="UrlParameterControl.CompareValue"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CompareValueProperty = DependencyProperty.Register(nameof(CompareValue), typeof(UrlParameter), typeof(UrlParameterControl));

        /// <summary>
        ///     Gets or sets the index of the item in the <see cref="UrlParameterControl.Compare"/> <see cref="IEnumerable{UrlParameter}"/> to use.
        /// </summary>
        public int? Index
        {
            // The "as" cast returns null both when unset and when the stored value is not an int.
            get { return GetValue(IndexProperty) as int?; }
            set { SetValue(IndexProperty, value); }
        }

        /// <summary>
        ///     Gets or sets a collection of <see cref="UrlParameter"/>s to compare the value at index <see cref="UrlParameterControl.Index"/> to.
        /// </summary>
        public IEnumerable<UrlParameter> Compare
        {
            get { return GetValue(CompareProperty) as IEnumerable<UrlParameter>; }
            set { SetValue(CompareProperty, value); }
        }

        /// <summary>
        ///     Gets the object that equals the item at index <see cref="UrlParameterControl.Index"/> in the collection <see cref="UrlParameterControl.Compare"/>.
        /// </summary>
        public UrlParameter CompareValue
        {
            get { return GetValue(CompareValueProperty) as UrlParameter; }
            private set { SetValue(CompareValueProperty, value); }
        }

        /// <summary>
        ///     Creates a new instance of <see cref="UrlParameterControl"/>.
        /// </summary>
        public UrlParameterControl()
        {
            InitializeComponent();
        }

        /// <summary>
        ///     Occurs when any dependency property changed.
        /// </summary>
        private static void OnPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e) => ((UrlParameterControl)sender).UpdateCompareValue();

        /// <summary>
        ///     Updates the value of the dependency property <see cref="UrlParameterControl.CompareValue"/> when needed.
        /// </summary>
        private void UpdateCompareValue()
        {
            // While either Index or Compare is null, CompareValue keeps whatever it last held
            // rather than being cleared.
            if (Index != null && Compare != null)
            {
                // The sequence is copied once so that its length and element are read from the
                // same enumeration, even if Compare is lazy.
                UrlParameter[] compare = Compare.ToArray();
                // An index at or beyond the end yields null instead of throwing. For example,
                // Index 3 with three parameters gives null, while Index 2 gives the last one.
                this.CompareValue = compare.Length > Index.Value ? compare[Index.Value] : null;
            }
        }
    }
}
