// Stand-in for the Extended WPF Toolkit (Xceed.Wpf.Toolkit): a WPF RichTextBox with a Text
// property. Setting Text fills the document through TextFormatter (plain text unless another
// formatter is set); editing the document updates Text.
using System.Windows;
using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit
{
    public class RichTextBox : System.Windows.Controls.RichTextBox
    {
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register(nameof(Text), typeof(string), typeof(RichTextBox),
                new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    (d, e) => ((RichTextBox)d).OnTextPropertyChanged()));

        public static readonly DependencyProperty TextFormatterProperty =
            DependencyProperty.Register(nameof(TextFormatter), typeof(ITextFormatter), typeof(RichTextBox),
                new PropertyMetadata(null, (d, e) => ((RichTextBox)d).OnTextPropertyChanged()));

        private bool _updating;

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public ITextFormatter TextFormatter
        {
            get { return (ITextFormatter)GetValue(TextFormatterProperty); }
            set { SetValue(TextFormatterProperty, value); }
        }

        private ITextFormatter Formatter
        {
            get { return TextFormatter ?? new PlainTextFormatter(); }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);

            if (_updating)
                return;

            _updating = true;
            try
            {
                SetCurrentValue(TextProperty, Formatter.GetText(Document));
            }
            finally
            {
                _updating = false;
            }
        }

        private void OnTextPropertyChanged()
        {
            if (_updating)
                return;

            _updating = true;
            try
            {
                Formatter.SetText(Document, Text);
            }
            finally
            {
                _updating = false;
            }
        }
    }
}
