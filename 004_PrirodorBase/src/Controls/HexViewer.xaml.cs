/*
 * Shows a byte array as rows of Columns bytes, each row a BytesChunk holding its start offset,
 * under a header grid that numbers the columns in the chosen offset number system. Changes to
 * Columns, OffsetNumberSystem or TextEncoding rebuild Chunks and the header through Populate; a
 * new non-null Data also decodes the bytes into dataString and clears the search state. Text
 * search runs over dataString, maps the found character index back to a byte offset and row,
 * scrolls there and fills SearchItems with one HexSearch per row the match spans. lastIndex
 * carries the current match's character position between searches, and -1 makes the next search
 * start at the beginning.
 */
using Common;
using Common.Res;
using Common.WPF;
using Prirodor.API.Analysis;
using Prirodor.Base.Converters;
using Prirodor.Base.UI;
using CommonServiceLocator;
using MoreLinq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Prirodor.Base.Controls
{
    public partial class HexViewer
    {
        /// <summary>
        /// Columns, OffsetNumberSystem and TextEncoding all route to PropertyChanged, so any of
        /// them only rebuilds rows and header; Data alone goes through DataPropertyChanged, which
        /// also resets search.
        /// </summary>
        public static readonly DependencyProperty ColumnsProperty = DependencyProperty.Register("Columns", typeof(int), typeof(HexViewer), new PropertyMetadata(16, PropertyChanged));
        public static readonly DependencyProperty OffsetNumberSystemProperty = DependencyProperty.Register("OffsetNumberSystem", typeof(HexEditorNumberSystem), typeof(HexViewer), new PropertyMetadata(HexEditorNumberSystem.Hexadecimal, PropertyChanged));
        public static readonly DependencyProperty TextEncodingProperty = DependencyProperty.Register("TextEncoding", typeof(Encoding), typeof(HexViewer), new PropertyMetadata(Encoding.UTF8, PropertyChanged));
        public static readonly DependencyProperty DataProperty = DependencyProperty.Register("Data", typeof(byte[]), typeof(HexViewer), new PropertyMetadata(new byte[0], DataPropertyChanged));
        /// <summary>
        /// Chunks and the search properties have no change callbacks; the control writes them
        /// itself and reads Chunks back when highlighting.
        /// </summary>
        public static readonly DependencyProperty ChunksProperty = DependencyProperty.Register("Chunks", typeof(BytesChunk[]), typeof(HexViewer));
        public static readonly DependencyProperty SearchItemsProperty = DependencyProperty.Register("SearchItems", typeof(List<HexSearch>), typeof(HexViewer));
        public static readonly DependencyProperty SearchActiveProperty = DependencyProperty.Register("SearchActive", typeof(bool), typeof(HexViewer));
        public static readonly DependencyProperty SearchTextProperty = DependencyProperty.Register("SearchText", typeof(string), typeof(HexViewer));
        public static readonly RoutedUICommand SearchCommand = new RoutedUICommand("Search", "Search", typeof(HexViewer));
        /// <summary>
        /// Looked up on first use by EnsureItemsControl rather than in the constructor; both paths
        /// that scroll call it first.
        /// </summary>
        private ScrollViewer _viewer;
        private string dataString;
        /// <summary>
        /// Character index into dataString of the current match, or -1 when no search is in
        /// progress.
        /// </summary>
        private int lastIndex;
        private readonly IDialogHelper _dialogHelper;

        public int Columns
        {
            get { return (int)GetValue(ColumnsProperty); }
            set { SetValue(ColumnsProperty, value); }
        }

        public HexEditorNumberSystem OffsetNumberSystem
        {
            get { return (HexEditorNumberSystem)GetValue(OffsetNumberSystemProperty); }
            set { SetValue(OffsetNumberSystemProperty, value); }
        }

        public Encoding TextEncoding { get { return GetValue(TextEncodingProperty) as Encoding; } set { SetValue(TextEncodingProperty, value); } }
        public byte[] Data { get { return GetValue(DataProperty) as byte[]; } set { SetValue(DataProperty, value); } }
        public List<HexSearch> SearchItems { get { return GetValue(SearchItemsProperty) as List<HexSearch>; } set { SetValue(SearchItemsProperty, value); } }
        public BytesChunk[] Chunks { get { return GetValue(ChunksProperty) as BytesChunk[]; } set { SetValue(ChunksProperty, value); } }
        public bool SearchActive { get { return (bool)GetValue(SearchActiveProperty); } set { SetValue(SearchActiveProperty, value); } }
        public string SearchText { get { return GetValue(SearchTextProperty) as string; } set { SetValue(SearchTextProperty, value); } }
        
        public HexViewer()
        {
            lastIndex = -1;
            _dialogHelper = Locator.Instance.GetInstance<IDialogHelper>();
            InitializeComponent();
            PreviewKeyDown += OnControlKeyDown;

            _columnsComboBox.ItemsSource = new[] { 8, 10, 16, 24, 32, 48, 64, 128 };
            _offsetComboBox.ItemsSource = EnumDescription<HexEditorNumberSystem>.Generate(false);
            _encodingComboBox.ItemsSource = new[]{
                new EnumDescription<Encoding>(Encoding.ASCII, "ASCII"),
                new EnumDescription<Encoding>(Encoding.UTF7, "UTF7"),
                new EnumDescription<Encoding>(Encoding.UTF8, "UTF8")
            };
        }

        /// <summary>
        /// Scrolls to the row holding streamPosition.Position and highlights the byte range up to
        /// EndPosition, without touching the text search state.
        /// </summary>
        public void Select(StreamPosition streamPosition)
        {
            if (streamPosition == null)
                throw new ArgumentNullException(nameof(streamPosition));

            EnsureItemsControl();

            int lineIndex = GetLineIndex(streamPosition.Position);

            // The row index itself is passed as the vertical offset, the same way the search paths
            // scroll.
            _viewer.ScrollToVerticalOffset(lineIndex);
            
            HighlightLine(lineIndex, streamPosition.Position, streamPosition.EndPosition);
        }

        private void EnsureItemsControl()
        {
            if (_viewer == null)
            {
                _viewer = WpfHelper.FindVisualChild<ScrollViewer>(_itemsControl);
            }
        }
        
        /// <summary>
        /// Left and Right arrows move keyboard focus to the previous or next element instead of
        /// their default handling.
        /// </summary>
        private static void OnControlKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Right)
            {
                WpfHelper.FocusElement(FocusNavigationDirection.Next, e);
            }
            else if (e.Key == Key.Left)
            {
                WpfHelper.FocusElement(FocusNavigationDirection.Previous, e);
            }
        }

        private static void DataPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HexViewer viewer = (HexViewer)d;

            // A null Data returns early, leaving Chunks, dataString and search state as they were.
            if (viewer.Data == null)
                return;

            // The search finds a character index in dataString and converts it to a byte offset by
            // decoding the bytes before it, so multi-byte UTF8 text maps onto the right line.
            viewer.dataString = viewer.TextEncoding.GetString(viewer.Data);

            // Old match positions index into the previous bytes, so the search is reset before the
            // rows are rebuilt.
            viewer.SearchText = null;
            viewer.lastIndex = -1;
            viewer.SearchActive = false;
            viewer.SearchItems = null;

            viewer.Populate();
        }

        private static void PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((HexViewer)d).Populate();
        }

        private void Populate()
        {
            var chunks = new List<BytesChunk>();
            // For example, 40 bytes at 16 columns give chunks at offsets 0, 16 and 32 with lengths
            // 16, 16 and 8.
            if (Data != null && Data.Length > 0)
            {
                GenerateHeaders();

                int offset = 0, groupSize = Columns;
                while (offset < Data.Length)
                {
                    // Only the last chunk can be shorter than Columns.
                    int length = Math.Min(Data.Length - offset, groupSize);
                    byte[] b = new byte[length];
                    Array.Copy(Data, offset, b, 0, length);
                    chunks.Add(new BytesChunk(offset, b));
                    offset += b.Length;
                }
            }
            else
            {
                // With null or empty Data the header is removed and Chunks becomes an empty array.
                _headersScrollViewer.Content = null;
            }

            Chunks = chunks.ToArray();
        }
        
        private void GenerateHeaders()
        {
            Grid grid = new Grid();
            CreateGridColumns(grid, Columns);
            // A trailing column as wide as a system vertical scroll bar is added after the layout
            // from CreateGridColumns.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(SystemParameters.VerticalScrollBarWidth) });

            FrameworkElement header = CreateHeaderElement(CommonResources.HexViewer_Offset, 0);
            header.HorizontalAlignment = HorizontalAlignment.Left;
            header.Margin = new Thickness(5, 0, 0, 0);
            grid.Children.Add(header);
            
            for (int i = 0; i < Columns; i++)
            {
                // The format string is the description of OffsetNumberSystem followed by the digit
                // count of Columns, so 16 columns append 2 and 128 columns append 3; header i goes
                // to grid column i + 1 because column 0 holds the offset label.
                grid.Children.Add(CreateHeaderElement(i.ToString(EnumHelper.GetDescription(OffsetNumberSystem) + Columns.ToString(CultureInfo.InvariantCulture).Length), i + 1));
            }

            _headersScrollViewer.Content = grid;
        }

        private FrameworkElement CreateHeaderElement(string text, int gridColumn)
        {
            TextBlock tb = new TextBlock { Style = (Style)Resources["HeaderTextStyle"], Text = text };
            Grid.SetColumn(tb, gridColumn);
                
            return tb;
        }

        /// <summary>
        /// Lays out an auto-sized column shared through size group g, one 30-pixel column per byte,
        /// a 10-pixel spacer and an auto-sized column shared through g2; shared size groups keep
        /// auto columns equally wide across grids in the same scope.
        /// </summary>
        internal static void CreateGridColumns(Grid grid, int columns)
        {
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0, GridUnitType.Auto), SharedSizeGroup = "g" });
            for (int i = 0; i < columns; i++)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30) });
            }
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0, GridUnitType.Auto), SharedSizeGroup = "g2" });
        }

        private void OnItemsControlScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ScrollViewer svItems = (ScrollViewer)sender;
            // Offsets are compared as whole pixels so fractional differences do not trigger
            // another scroll.
            if ((int)_headersScrollViewer.HorizontalOffset != (int)svItems.HorizontalOffset)
            {
                _headersScrollViewer.ScrollToHorizontalOffset(svItems.HorizontalOffset);
            }
        }

        private int GetIndex()
        {
            // Case-insensitive ordinal search starting at lastIndex, or at 0 when no match is
            // current; SearchText must be non-empty, which both callers check first.
            int index = dataString.IndexOf(SearchText, lastIndex != -1 ? lastIndex : 0, StringComparison.OrdinalIgnoreCase);

            if (index == -1)
                return -1;

            // The match start is remembered so the next search can continue one character past it.
            lastIndex = index;
            SearchActive = true;

            return GetLineIndex(GetByteOffset(index));
        }

        private int GetByteOffset(int charIndex)
        {
            // The offset is the longest run of Data that decodes to no more than charIndex
            // characters. Encoding the characters again would count an invalid byte, decoded as
            // a replacement character, as several bytes and pass the end of binary data.
            int low = 0, high = Data.Length;
            while (low < high)
            {
                // Rounding the midpoint up makes low = middle always advance, so the loop ends;
                // low keeps the invariant that its prefix decodes to at most charIndex characters.
                int middle = (low + high + 1) / 2;
                if (TextEncoding.GetCharCount(Data, 0, middle) <= charIndex)
                    low = middle;
                else
                    high = middle - 1;
            }
            // For UTF8 bytes 61 C3 A9 62 and charIndex 2, prefixes of 2 and 3 bytes decode to 2
            // characters and 4 bytes to 3, so the result is 3, the byte offset of the third
            // character.
            return low;
        }

        private int GetLineIndex(int index)
        {
            // For byte offset 37 with 16 columns this gives row 2.
            return (int)Math.Floor((double) index / Columns);
        }

        private void HighlightLine(int startLineIndex)
        {
            // The end is the byte offset just past the matched text, found the same way as the
            // start.
            int startPosition = GetByteOffset(lastIndex);
            int endPosition = GetByteOffset(lastIndex + SearchText.Length);
            HighlightLine(startLineIndex, startPosition, endPosition);
        }

        private void HighlightLine(int startLineIndex, int startPosition, int endPosition)
        {
            int current = startLineIndex;
            // Walks forward from the start row until a chunk's EndOffset reaches endPosition, so a
            // match crossing row boundaries marks every row it touches.
            while (Chunks[current].EndOffset < endPosition)
            {
                current++;
            }

            int endLineIndex = current;

            List<HexSearch> searchItems = new List<HexSearch>();

            for (int i = startLineIndex; i <= endLineIndex; i++)
            {
                // Each row gets its own HexSearch built from the full start and end positions.
                searchItems.Add(HexSearch.Create(Chunks[i], startPosition, endPosition));
            }

            SearchItems = searchItems;
        }

        private void CloseSearchButton_OnMouseClick(object sender, RoutedEventArgs e)
        {
            CancelSearch();
        }

        private void CancelSearch()
        {
            // Clears the match, text and highlight and deactivates search.
            lastIndex = -1;
            SearchText = null;
            SearchItems = null;
            SearchActive = false;
        }

        private void AdvTextBox_OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter && SearchCommand.CanExecute(null, this))
            {
                e.Handled = true;
                SearchCommand.Execute(null, this);
            }
            else if (e.Key == Key.Escape)
            {
                CancelSearch();
            }
            else if (lastIndex != -1)
            {
                // Any other key in the search box forgets the current match, so the next search
                // restarts from the beginning with the edited text.
                lastIndex = -1;
            }
        }

        private void SearchCommand_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            EnsureItemsControl();

            // First search: GetIndex starts at 0 and a miss reports not found and clears the
            // highlight.
            if (lastIndex == -1)
            {
                if (string.IsNullOrEmpty(SearchText))
                    return;

                int pos = GetIndex();
                if (pos == -1)
                {
                    _dialogHelper.ShowInfo(CommonResources.DialogText_TextNotFound, CommonResources.Title_Search);
                    SearchItems = null;
                    return;
                }

                _viewer.ScrollToVerticalOffset(pos);
                HighlightLine(pos);
            }
            else
            {
                // Continuing: the search resumes one character past the previous match start.
                lastIndex = lastIndex + 1;
                int pos = GetIndex();
                if (pos == -1)
                {
                    // On reaching the end, the user is told, then the search wraps to the start; a
                    // second miss means the text is gone and the highlight is cleared.
                    _dialogHelper.ShowInfo(CommonResources.DialogText_EndOfDocument, CommonResources.Title_Search);
                    lastIndex = -1;
                    pos = GetIndex();
                    if (pos == -1)
                    {
                        SearchItems = null;
                        return;
                    }
                }

                _viewer.ScrollToVerticalOffset(pos);
                HighlightLine(pos);
            }
        }

        private void SearchCommand_OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Enter in the search box and the search command both stay inactive until some text is
            // typed.
            e.CanExecute = !string.IsNullOrEmpty(SearchText);
        }

        private void SearchButton_OnMouseClick(object sender, RoutedEventArgs e)
        {
            // Only sets SearchActive; no search runs until the search command executes.
            SearchActive = true;
        }
    }
}
