using Prirodor.Base.Controls;
using Prirodor.Libraries.SEO;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Prirodor.UI.Controls
{
    /// <summary>
    ///     Interaction logic for KeywordStatisticsControl.xaml
    /// </summary>
    public partial class KeywordStatisticsControl : UserControl
    {
        /// <summary>
        ///     Occurs when the keyword should be removed.
        /// </summary>
        public event EventHandler Remove;

        /// <summary>
        ///     Gets the <see cref="KeywordStatistics"/> associated.
        /// </summary>
        public KeywordStatistics Keyword => DataContext as KeywordStatistics;

        /// <summary>
        ///     Creates a new instance of <see cref="KeywordStatisticsControl"/>.
        /// </summary>
        public KeywordStatisticsControl()
        {
            InitializeComponent();
        }

        //
        // These are tied to the UserControl
        //
        
        /// <summary>
        ///     Occurs when the remove button is clicked.
        /// </summary>
        private void Remove_Click(object sender, RoutedEventArgs e) => OnRemove();

        /// <summary>
        ///     Occurs when the highlight button is clicked.
        /// </summary>
        private void Highlight_Click(object sender, RoutedEventArgs e) => this.Keyword.Highlighted = !this.Keyword.Highlighted;

        /// <summary>
        ///     Raises the <see cref="KeywordStatisticsControl.Remove"/> event.
        /// </summary>
        private void OnRemove() => Remove?.Invoke(this, EventArgs.Empty);
    }
}
