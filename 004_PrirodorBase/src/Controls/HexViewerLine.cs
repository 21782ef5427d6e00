using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;
using Prirodor.Base.App;
using Prirodor.Base.Converters;
using Prirodor.Base.UI;
using Common;
using Common.Res;
using Common.WPF;

namespace Prirodor.Base.Controls
{
    /// <summary>
    /// Interaction logic for HexViewerLine.xaml
    /// </summary>
    public partial class HexViewerLine
    {
        #region Dependency Properties

        /// <summary>
        /// Represents the underlying dependency property for <see cref="Chunk"/>.
        /// </summary>
        public static readonly DependencyProperty ChunkProperty = DependencyProperty.Register(
            "Chunk", typeof(BytesChunk), typeof(HexViewerLine), new PropertyMetadata(null, ChunkChanged));

        /// <summary>
        /// Represents the underlying dependency property for <see cref="Columns"/>.
        /// </summary>
        public static readonly DependencyProperty ColumnsProperty = DependencyProperty.Register(
            "Columns", typeof(int), typeof(HexViewerLine), new PropertyMetadata(0, PropertyChanged));

        /// <summary>
        /// Represents the underlying dependency property for <see cref="TextEncoding"/>.
        /// </summary>
        public static readonly DependencyProperty TextEncodingProperty = DependencyProperty.Register(
            "TextEncoding", typeof(Encoding), typeof(HexViewerLine), new PropertyMetadata(Encoding.ASCII, PropertyChanged));

        /// <summary>
        /// Represents the underlying dependency property for <see cref="OffsetNumberSystem"/>.
        /// </summary>
        public static readonly DependencyProperty OffsetNumberSystemProperty = DependencyProperty.Register(
            "OffsetNumberSystem", typeof(HexEditorNumberSystem), typeof(HexViewerLine), new PropertyMetadata(HexEditorNumberSystem.Hexadecimal, PropertyChanged));

        /// <summary>
        /// Represents the underlying dependency property for <see cref="SearchItems"/>.
        /// </summary>
        public static readonly DependencyProperty SearchItemsProperty = DependencyProperty.Register(
            "SearchItems", typeof(List<HexSearch>), typeof(HexViewerLine), new PropertyMetadata(SearchItemsChanged));

        /// <summary>
        /// Represents the underlying dependency property for <see cref="Search"/>.
        /// </summary>
        public static readonly DependencyProperty SearchProperty = DependencyProperty.Register(
            "Search", typeof(HexSearch), typeof(HexViewerLine));

        #endregion

        #region Fields

        private TextBox _textBox;
        private Rectangle _selectionRectangle;

        private readonly IAppHub _hub;
        #endregion

        #region Properties

        /// <summary>
        /// Gets/sets the number of columns.
        /// </summary>
        public int Columns
        {
            get { return (int)GetValue(ColumnsProperty); }
            set { SetValue(ColumnsProperty, value); }
        }

        /// <summary>
        /// Gets/sets the output number system for the offset.
        /// </summary>
        public HexEditorNumberSystem OffsetNumberSystem
        {
            get { return (HexEditorNumberSystem)GetValue(OffsetNumberSystemProperty); }
            set { SetValue(OffsetNumberSystemProperty, value); }
        }

        /// <summary>
        /// Gets/sets the encoding to be used when dipslaying character.
        /// </summary>
        public Encoding TextEncoding
        {
            get { return GetValue(TextEncodingProperty) as Encoding; }
            set { SetValue(TextEncodingProperty, value); }
        }

        /// <summary>
        /// Gets/sets the curent bytes chunk of the line;
        /// </summary>
        public BytesChunk Chunk
        {
            get { return GetValue(ChunkProperty) as BytesChunk; }
            set { SetValue(ChunkProperty, value); }
        }

        /// <summary>
        /// Gets/sets the search items.
        /// </summary>
        public List<HexSearch> SearchItems
        {
            get { return GetValue(SearchItemsProperty) as List<HexSearch>; }
            set { SetValue(SearchItemsProperty, value); }
        }

        /// <summary>
        /// Gets/sets the search.
        /// </summary>
        public HexSearch Search
        {
            get { return GetValue(SearchProperty) as HexSearch; }
            set { SetValue(SearchProperty, value); }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="HexViewerLine" /> class.
        /// </summary>
        public HexViewerLine()
        {
            // The hub is resolved once per line and used to report clipboard copies.
            _hub = Locator.Instance.GetInstance<IAppHub>();
            InitializeComponent();
            // The line follows its DataContext; the line is drawn again when Chunk, Columns,
            // TextEncoding or OffsetNumberSystem change.
            DataContextChanged += (sender, args) => Chunk = DataContext as BytesChunk;
            LostFocus +=
                (sender, args) =>
                {
                    // LostFocus bubbles up from the byte text boxes. Hide the outline only when
                    // focus has left the whole line, not when it moves from one byte to another.
                    if (!IsKeyboardFocusWithin)
                        _selectionRectangle.Visibility = Visibility.Hidden;
                };
        }

        #endregion

        #region Properties changed handling

        private static void PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((HexViewerLine)d).OnContentChanged();
        }

        private static void ChunkChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The viewer's settings may reach the line before its chunk: it is drawn and its
            // search match looked up again once the chunk is there.
            ((HexViewerLine)d).OnContentChanged();
            ((HexViewerLine)d).UpdateSearch();
        }

        private static void SearchItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((HexViewerLine)d).UpdateSearch();
        }

        private void UpdateSearch()
        {
            var searchItems = SearchItems;
            // At most one search item may match this chunk, because SingleOrDefault throws on
            // duplicates. Search becomes null when there is no list or no match.
            Search = searchItems == null ? null : searchItems.SingleOrDefault(x => x.Chunk == Chunk);
        }

        private void OnContentChanged()
        {
            // Rebuilds the whole line from scratch; without a chunk it stays empty.
            Content = null;
            if (Chunk == null)
                return;
            var grid = new Grid();
            // Grid columns: 0 is the offset, 1..Columns are the bytes, and the text part follows
            // at Columns + 2.
            HexViewer.CreateGridColumns(grid, Columns);

            grid.Children.Add(CreateOffset());
            var offset = Chunk.Offset;
            for (int i = 0; i < Chunk.Bytes.Length; i++)
            {
                grid.Children.Add(CreateByte(Chunk.Bytes[i], offset, i + 1));
                // Each byte's tooltip shows its absolute offset. For example, with a chunk offset
                // of 0x20 the third byte shows 0x22.
                offset++;
            }
            CreateTextPart(grid);
            Content = grid;
        }

        /// <summary>
        /// Creates a merged text box for all characters in the line and adds it to the given grid.
        /// </summary>
        /// <param name="grid">The grid.</param>
        private void CreateTextPart(Grid grid)
        {
            var textbox = new TextBox
            {
                Style = (Style) Resources["textPartStyle"],
                Text = TextHelper.ReplaceSpecialChars(TextEncoding.GetString(Chunk.Bytes), " ")
            };

            // Placed two columns after the last byte column, matching the layout from
            // CreateGridColumns.
            Grid.SetColumn(textbox, Columns + 2);
            grid.Children.Add(textbox);
            _textBox = textbox;

            var selectionCanvas = new Canvas();
            // The canvas shares the text part's column, so character rects from _textBox map
            // directly onto canvas coordinates.
            _selectionRectangle = new Rectangle { Stroke = Brushes.Blue, StrokeThickness = 1, SnapsToDevicePixels = true, StrokeDashArray = new DoubleCollection(new[] { 1d }) };
            selectionCanvas.Children.Add(_selectionRectangle);
            Grid.SetColumn(selectionCanvas, Columns + 2);
            grid.Children.Add(selectionCanvas);
        }

        /// <summary>
        /// Creates a text box for a single byte.
        /// </summary>
        /// <param name="b">The byte to create the text box for.</param>
        /// <param name="index">The column index.</param>
        /// <param name="offset">The offset.</param>
        private FrameworkElement CreateByte(byte b, int offset, int index)
        {
            var textbox = new TextBox
            {
                Style = (Style) Resources["byteStyle"],
                Text = BitConverter.ToString(new[] { b }),
                ToolTip = string.Format(CommonResources.HexViewerLine_Text_OffsetX, offset)
            };

            textbox.GotFocus += (s, e) =>
                                    {
                                        int i = (int)((TextBox)s).Tag;
                                        // The decoded text can be shorter than the byte count when
                                        // the encoding uses several bytes per character. Bytes
                                        // past the end of the text then get no outline.
                                        if (i < _textBox.Text.Length)
                                        {
                                            var rect = _textBox.GetRectFromCharacterIndex(i);
                                            _selectionRectangle.Visibility = Visibility.Visible;
                                            // The -1 here and the +2 on width and height leave one
                                            // pixel of margin on every side of the character.
                                            Canvas.SetTop(_selectionRectangle, rect.Top - 1);
                                            Canvas.SetLeft(_selectionRectangle, rect.Left - 1);
                                            // The outline width comes from measuring the single
                                            // character rather than from the character rect's
                                            // width.
                                            _selectionRectangle.Width = _textBox.GetFormattedText(_textBox.Text[i].ToString(System.Globalization.CultureInfo.CurrentCulture)).Width;
                                            // rect.Width cannot be trusted!
                                            if (_selectionRectangle.Width <= 0)
                                                _selectionRectangle.Width = _textBox.GetFormattedText("X").Width;

                                            _selectionRectangle.Width += 2;
                                            _selectionRectangle.Height = rect.Height + 2;
                                        }
                                        else
                                        {
                                            _selectionRectangle.Visibility = Visibility.Hidden;
                                        }
                                    };
            textbox.LostFocus += (s, e) =>
                                     {
                                         _selectionRectangle.Visibility = Visibility.Hidden;
                                     };
            // Zero-based position of the byte within the line. Column 0 holds the offset, so byte
            // i sits in grid column i+1 but is character i in the text part. The focus handler and
            // the search converter both use this position.
            textbox.Tag = index - 1;

            // Copy to clipboard
            textbox.ContextMenu = new ContextMenu();
            var mi = new MenuItem { Header = CommonResources.Title_CopyToClipboard, Icon = VectorIcon.Copy.ToImage(VectorIconSize.S16) };
            // The copied value is the hex text captured when the box was created.
            mi.Tag = textbox.Text;
            mi.Click += (s, e) =>
            {
                Clipboard.SetText((string)((MenuItem)s).Tag);
                _hub.ShowNotification(CommonResources.Notification_ValueCopiedToClipboard);
            };
            textbox.ContextMenu.Items.Add(mi);

            // The border reflects whether this byte position falls inside the current search hit.
            // The converter receives the zero-based byte position.
            var search = new Binding(ReflectionHelper.GetPropertyName<HexSearch>(() => Search)) { Source = this, Converter = HexSearchConverter.Instance, ConverterParameter = index - 1 };
            textbox.SetBinding(Control.BorderThicknessProperty, search);

            ToolTipService.SetInitialShowDelay(textbox, UIHelper.ToolTipInitialShowDelay);
            Grid.SetColumn(textbox, index);
            return textbox;
        }

        /// <summary>
        /// Creates a text box for the offset in the selected number system.
        /// </summary>
        private FrameworkElement CreateOffset()
        {
            var textbox = new TextBox
            {
                Style = (Style) Resources["offsetStyle"],
                Text = Chunk.Offset.ToString(EnumHelper.GetDescription(OffsetNumberSystem) + "X8")
            };
            Grid.SetColumn(textbox, 0);
            return textbox;
        }

        #endregion

    }
}
