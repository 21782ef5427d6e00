using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Documents;
using System.Windows.Automation.Peers;
using System.Windows.Controls.Primitives;

namespace DevComponents.WPF.Controls
{
	[DesignTimeVisible(true)]
	public class AdvGrid : AdvTabularControl
	{
		/// <summary>
		/// Specifies a unique id of the column that holds the row details expand button.
		/// </summary>
		internal const string RowDetailsExpanderColumnId = "RowDetailsExpanderButtonColumn";

		/// <summary>
		/// Defines the string value used when the grid is initializing an asynchronous source.
		/// </summary>
		public static readonly ComponentResourceKey DataInitializingMessageStringKey = new ComponentResourceKey(typeof(AdvTabularControl), "DataInitializingMessageStringKey");

		/// <summary>
		/// Defines the string value used when the column grouping panel contains no grouping.
		/// </summary>
		public static readonly ComponentResourceKey ColumnGroupingPanelEmptyStringKey = new ComponentResourceKey(typeof(AdvTabularControl), "ColumnGroupingPanelEmptyStringKey");

		/// <summary>
		/// Defines the <see cref="ComponentResourceKey"/> that references the default template for <see cref="GroupItem"/>.
		/// </summary>
		public static ComponentResourceKey DefaultGroupItemStyleKey = new ComponentResourceKey(typeof(AdvGrid), "DefaultGroupItemStyleKey");

		/// <summary>
		/// Defines the <see cref="ComponentResourceKey"/> that references the DataTemplate for the <see cref="ColumnGroupingPanelItemTemplate"/> property.
		/// </summary>
		public static ComponentResourceKey ColumnGroupingPanelItemTemplateKey = new ComponentResourceKey(typeof(AdvGrid), "ColumnGroupingPanelItemTemplateKey");

		/// <summary>
		/// Defines the <see cref="ComponentResourceKey"/> that references the Style for the <see cref="ColumnGroupingPanel"/> control.
		/// </summary>
		public static ComponentResourceKey ColumnGroupingPanelStyleKey = new ComponentResourceKey(typeof(AdvGrid), "ColumnGroupingPanelStyleKey");

		/// <summary>
		/// Defines the <see cref="ComponentResourceKey"/> that references the ColumnDefinition for the row details expand button.
		/// </summary>
		public static ComponentResourceKey RowDetailsExpandButtonColumnDefinitionKey = new ComponentResourceKey(typeof(AdvGrid), "RowDetailsExpandButtonColumnDefinitionKey");

		/// <summary>
		/// Defines the <see cref="ComponentResourceKey"/> that references the Style used for the row details expand button.
		/// </summary>
		public static ComponentResourceKey RowDetailsExpandButtonStyleKey = new ComponentResourceKey(typeof(AdvGrid), "RowDetailsExpandButtonStyleKey");
		
		/// <summary>
		/// Defines the <see cref="ComponentResourceKey"/> that references the BorderBrush to be used for the control.
		/// </summary>
		public static ComponentResourceKey BorderBrushKey = new ComponentResourceKey(typeof(AdvGrid), "BorderBrushKey");

		/// <summary>
		/// Defines the <see cref="ComponentResourceKey"/> that references the Background to be used for the control.
		/// </summary>
		public static ComponentResourceKey BackgroundKey = new ComponentResourceKey(typeof(AdvGrid), "BackgroundKey");

		/// <summary>
		/// Defines the <see cref="ComponentResourceKey"/> that references the Padding applied to contents within the control.
		/// </summary>
		public static ComponentResourceKey PaddingKey = new ComponentResourceKey(typeof(AdvGrid), "PaddingKey");

		/// <summary>
		/// Defines the <see cref="ComponentResourceKey"/> that references the Style for the <see cref="ScrollViewer"/> control used internally by the <see cref="AdvGrid"/> control.
		/// </summary>
		public static readonly ComponentResourceKey ScrollViewerStyleKey = new ComponentResourceKey(typeof(AdvGrid), "ScrollViewerStyleKey");

		/// <summary>
		/// Defines the ComponentResourceKey that references the DataTemplate for the DropAdornerTemplate property.
		/// </summary>
		public static readonly ComponentResourceKey ColumnHeaderDropAdornerTemplateKey = new ComponentResourceKey(typeof(AdvGrid), "ColumnHeaderDropAdornerTemplateKey");

		/// <summary>
		/// Defines the ComponentResourceKey that references the DataTemplate for the DropAdornerTemplate property.
		/// </summary>
		public static readonly ComponentResourceKey ColumnHeaderDragAdornerTemplateKey = new ComponentResourceKey(typeof(AdvGrid), "ColumnHeaderDragAdornerTemplateKey");

		/// <summary>
		/// Defines the <see cref="ComponentResourceKey"/> that references the BorderBrush to be used for the grid lines.
		/// </summary>
		public static readonly ComponentResourceKey GridLineBrushKey = new ComponentResourceKey(typeof(AdvGrid), "GridLineBrushKey");

		/// <summary>
		/// Defines the <see cref="ComponentResourceKey"/> that references the Brush to be used to display the HeaderCorner background.
		/// </summary>
		public static readonly ComponentResourceKey HeaderCornerBackgroundKey = new ComponentResourceKey(typeof(AdvGrid), "HeaderCornerBackgroundKey");

		/// <summary>
		/// Defines the <see cref="ComponentResourceKey"/> that references the Brush to be used to display the HeaderCorner glyph.
		/// </summary>
		public static readonly ComponentResourceKey HeaderCornerGlyphBrushKey = new ComponentResourceKey(typeof(AdvGrid), "HeaderCornerGlyphBrushKey");

		public static readonly RoutedEvent AutoGeneratingColumnEvent = EventManager.RegisterRoutedEvent("AutoGeneratingColumn", RoutingStrategy.Bubble, typeof(AutoGeneratingColumnEventHandler), typeof(AdvGrid));

		public static readonly RoutedEvent HeaderCornerClickEvent = EventManager.RegisterRoutedEvent("HeaderCornerClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AdvGrid));

		public static readonly DependencyProperty AllowColumnReorderProperty = ColumnDefinitionCollection.AllowColumnReorderProperty.AddOwner(typeof(AdvGrid));
		public static readonly DependencyProperty AllowColumnResizeProperty = ColumnDefinitionCollection.AllowColumnResizeProperty.AddOwner(typeof(AdvGrid));
		public static readonly DependencyProperty AutoGenerateColumnsProperty = DependencyProperty.Register("AutoGenerateColumns", typeof(bool), typeof(AdvGrid), new UIPropertyMetadata(true));
		public static readonly DependencyProperty AutoSetRowHeaderWidthProperty = DependencyProperty.Register("AutoSetRowHeaderWidth", typeof(bool), typeof(AdvGrid), new UIPropertyMetadata(true));
		public static readonly DependencyProperty ColumnAlternationCountProperty = DependencyProperty.Register("ColumnAlternationCount", typeof(int), typeof(AdvGrid), new UIPropertyMetadata(0));
		public static readonly DependencyProperty ColumnHeaderClickBehaviorProperty = DependencyProperty.Register("ColumnHeaderClickBehavior", typeof(ColumnHeaderClickBehavior), typeof(AdvGrid), new UIPropertyMetadata(ColumnHeaderClickBehavior.SelectColumn, (s, e) => ((AdvGrid)s).UpdateColumnHeaderCanClick()));
		public static readonly DependencyProperty ColumnHeaderClickModeProperty = DependencyProperty.Register("ColumnHeaderClickMode", typeof(ClickMode), typeof(AdvGrid), new UIPropertyMetadata(ClickMode.Press));
		/// <summary>
		/// Any change renumbers the realized rows at once.
		/// </summary>
		public static readonly DependencyProperty FirstRowNumberProperty = DependencyProperty.Register("FirstRowNumber", typeof(int), typeof(AdvGrid), new UIPropertyMetadata(1, (s, e) => ((AdvGrid)s).UpdateRowNumbers()));
		public static readonly DependencyProperty HeaderCornerClickBehaviorProperty = DependencyProperty.Register("HeaderCornerClickBehavior", typeof(AdvGridHeaderCornerClickBehavior), typeof(AdvGrid), new PropertyMetadata(AdvGridHeaderCornerClickBehavior.Auto, (s, e) => ((AdvGrid)s).UpdateColumnHeaderCanClick()));
		public static readonly DependencyProperty HighlightSelectedCellRowHeaderProperty = DependencyProperty.Register("HighlightSelectedCellRowHeader", typeof(bool), typeof(AdvGrid));
		public static readonly DependencyProperty IsContextMenuEnabledProperty = ColumnDefinitionCollection.IsContextMenuEnabledProperty.AddOwner(typeof(AdvGrid));
		public static readonly DependencyProperty LockRowHeaderWidthProperty = DependencyProperty.Register("LockRowHeaderWidth", typeof(bool), typeof(AdvGrid), new UIPropertyMetadata(false));
		public static readonly DependencyProperty LockRowHeightsProperty = DependencyProperty.Register("LockRowHeights", typeof(bool), typeof(AdvGrid), new UIPropertyMetadata(false));
		public static readonly DependencyProperty RowDetailsTemplateProperty = DependencyProperty.Register("RowDetailsTemplate", typeof(DataTemplate), typeof(AdvGrid), new UIPropertyMetadata(null));
		/// <summary>
		/// Content shown above the column headers; the program places a grid's data filter there.
		/// </summary>
		public static readonly DependencyProperty TopContentProperty = DependencyProperty.Register("TopContent", typeof(object), typeof(AdvGrid), new UIPropertyMetadata(null));
		public static readonly DependencyProperty RowDetailsShowModeProperty = DependencyProperty.Register("RowDetailsShowMode", typeof(AdvGridRowDetailsShowMode), typeof(AdvGrid), new UIPropertyMetadata(AdvGridRowDetailsShowMode.ShowWhenRowSelected, (s, e) => ((AdvGrid)s).HandleRowDetailsShowModeChanged((AdvGridRowDetailsShowMode)e.OldValue, (AdvGridRowDetailsShowMode)e.NewValue)));
		/// <summary>
		/// NaN means the width is automatic. Changing it rebuilds the panel's horizontal scroll
		/// data, because the header width shifts the cell area.
		/// </summary>
		public static readonly DependencyProperty RowHeaderWidthProperty = DependencyProperty.Register("RowHeaderWidth", typeof(double), typeof(AdvGrid), new UIPropertyMetadata(Double.NaN, (s, e) =>
		{
			var grid = (AdvGrid)s;
			var panel = grid.ItemsHost as AdvTabularControlPanel;
			if (panel != null)
			{
				panel.UpdateHorizontalScrollData(false);
			}
		}));

		/// <summary>
		/// Any change of unit clears the current selection, so no selection of the old kind
		/// survives.
		/// </summary>
		public static readonly DependencyProperty SelectionUnitProperty = DependencyProperty.Register("SelectionUnit", typeof(AdvGridSelectionUnit), typeof(AdvGrid), new PropertyMetadata(AdvGridSelectionUnit.CellOrRowHeader, (s, e) => ((AdvGrid)s).ClearSelection()));
		public static readonly DependencyProperty ShowColumnGroupingPanelProperty = DependencyProperty.Register("ShowColumnGroupingPanel", typeof(bool), typeof(AdvGrid), new UIPropertyMetadata(false));
		public static readonly DependencyProperty ShowColumnHeaderProperty = DependencyProperty.Register("ShowColumnHeader", typeof(bool), typeof(AdvGrid), new UIPropertyMetadata(true));
		public static readonly DependencyProperty ShowRowDetailsRootLineProperty = DependencyProperty.Register("ShowRowDetailsRootLine", typeof(bool), typeof(AdvGrid), new UIPropertyMetadata(false, (s, e) => ((AdvGrid)s).HandleShowRowDetailsRootLineChanged()));
		/// <summary>
		/// Showing or hiding row headers changes the horizontal extent, so the panel's scroll data
		/// is invalidated.
		/// </summary>
		public static readonly DependencyProperty ShowRowHeadersProperty = DependencyProperty.Register("ShowRowHeaders", typeof(bool), typeof(AdvGrid), new UIPropertyMetadata(true, (s, e) =>
		{
			var grid = (AdvGrid)s;
			var panel = grid.ItemsHost as AdvGridPanel;
			if (panel != null)
			{
				panel.InvalidateHorizontalScrollData(false);
			}
		}));
		public static readonly DependencyProperty ShowRowNumbersProperty = DependencyProperty.Register("ShowRowNumbers", typeof(bool), typeof(AdvGrid), new UIPropertyMetadata(true, (s, e) => ((AdvGrid)s).UpdateRowNumbers()));
		public static readonly DependencyProperty ShowVerticalGridLinesProperty = DependencyProperty.Register("ShowVerticalGridLines", typeof(bool), typeof(AdvGrid), new UIPropertyMetadata(true));
		public static readonly DependencyProperty VerticalGridLineBrushProperty = DependencyProperty.Register("VerticalGridLineBrush", typeof(Brush), typeof(AdvGrid), new UIPropertyMetadata(null));

		private AdvGridItemContainerManager _ItemContainerManager;

		static AdvGrid()
		{
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(AdvGrid), new FrameworkPropertyMetadata(typeof(AdvGrid)));
			// AdvGrid shows horizontal grid lines by default. Other tabular controls keep their
			// own default.
			AdvTabularControl.ShowHorizontalGridLinesProperty.OverrideMetadata(typeof(AdvGrid), new UIPropertyMetadata(true));
		}

		public AdvGrid()
		{
			// Set in the constructor, so a loading message for asynchronous data is shown unless
			// it is turned off.
			ShowLoadingMessageForAsynchronousData = true;
		}

		public AdvGridHeaderCorner HeaderCorner { get; private set; }

		public bool ShowLoadingMessageForAsynchronousData { get; set; }

		public override bool CanGroup
		{
			// Grouping is unavailable while virtualizing, even if the items view itself could
			// group.
			get { return !IsVirtualizing && Items.CanGroup; }
		}

		public override ItemContainerManager ItemContainerManager
		{
			// The manager is created on first use, and the same instance is kept for the grid's
			// lifetime.
			get { return _ItemContainerManager ?? (_ItemContainerManager = new AdvGridItemContainerManager(this)); }
		}

		protected override AdvRowControl GetContainerForItemOverride()
		{
			return new AdvGridRow();
		}

		/// <summary>
		/// Invoked when AdvGrid is generating a column as a result of
		/// <see cref="DevComponents.WPF.Controls.AdvGrid.AutoGenerateColumns"/> being set.
		/// </summary>
		public event AutoGeneratingColumnEventHandler AutoGeneratingColumn
		{
			add { AddHandler(AutoGeneratingColumnEvent, value); }
			remove { RemoveHandler(AutoGeneratingColumnEvent, value); }
		}

		public event RoutedEventHandler HeaderCornerClick
		{
			add { AddHandler(HeaderCornerClickEvent, value); }
			remove { RemoveHandler(HeaderCornerClickEvent, value); }
		}

		/// <summary>
		/// Gets or sets whether the user is able to reoder columns using drag and drop.
		/// </summary>
		/// <remarks>A value of true indicates the user can reorder the columns; otherwise false. The default is true.</remarks>
		[Category("Behavior"), Browsable(true), Description("Determines whether the user is able to reorder columns using drag and drop.")]
		public bool AllowColumnReorder
		{
			get { return (bool)GetValue(AllowColumnReorderProperty); }
			// SetCurrentValue changes the value without removing a binding or style setter, which
			// matters because EnsureDefaultValues binds these properties.
			set { SetCurrentValue(AllowColumnReorderProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether column resizing is availabe through the mouse.
		/// </summary>
		/// <remarks>A value of true indicates teh user can resize the columns; otherwise false. The default is true.</remarks>
		[Category("Behavior"), Browsable(true), Description("Determines whether the user is able to resize the columns using the mouse.")]
		public bool AllowColumnResize
		{
			get { return (bool)GetValue(AllowColumnResizeProperty); }
			set { SetCurrentValue(AllowColumnResizeProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether AdvGrid generates columns automatically based on the structure of the data.
		/// </summary>
		/// <remarks>
		/// Setting this property to true causes columns to be automatically generated from the data,
		/// but only when the ColumnDefinitions collection is empty (no columns exist). Setting this property
		/// when columns already exist will not cause more columns to be generated.
		/// <para/>
		/// This property does not effect columns being generated after a preset collection of columns.
		/// Setting AutoGenerateColumns to true prior to applying ColumnDefinitions will result in no columns
		/// being generated.
		/// </remarks>
		[Browsable(true), Category("Behavior"), Description("Determines whether columns are automatically generated from the data. Applies only when ColumnDefinitions is null.")]
		public bool AutoGenerateColumns
		{
			get { return (bool)GetValue(AutoGenerateColumnsProperty); }
			// SetValue here replaces any binding, and the grid relies on this when it switches
			// generation on or off itself.
			set { SetValue(AutoGenerateColumnsProperty, value); }
		}

		public bool AutoSetRowHeaderWidth
		{
			get { return (bool)GetValue(AutoSetRowHeaderWidthProperty); }
			set { SetCurrentValue(AutoSetRowHeaderWidthProperty, value); }
		}

		/// <summary>
		/// Gets or sets the number of columns that defines the alternating pattern.
		/// </summary>
		/// <remarks>
		/// AlternationIndex is a property for each column that is typically used to alternate the fill color of
		/// one column versus its adjecent columns. Setting this property to a non-zero value will maintain the fixed alternation
		/// as you scroll horizontally.
		/// <para/>
		/// Setting this property to 0 or 1 disables alternation. Setting this property to 2 will alternate every column. Setting
		/// this property to any value N will alternate the column every N columns. For a value of N greater than 1 the column
		/// AlternationIndex will range between 0 and N-1. For a value of N is equal to 0 or 1 the ColumnAlternationIndex will always
		/// be 0.
		/// <para/>
		/// The column AlternationIndex will be set on generated columns but is not set on explicitly bound or added columns.
		/// </remarks>
		[Browsable(true), Category("Behavior"), Description("Used to enable alternating column backgrounds.")]
		public int ColumnAlternationCount
		{
			get { return (int)GetValue(ColumnAlternationCountProperty); }
			set { SetCurrentValue(ColumnAlternationCountProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value that indicates how the AdvGrid should respond when a user clicks on the column header.
		/// </summary>
		/// <remarks>
		/// This property sets the behvior for user clicks on a a column header. By default clicks will select the column.
		/// <para/>
		/// Setting ColumnHeaderClickBehavior to a value of <see cref="DevComponents.WPF.Controls.ColumnHeaderClickBehavior.SelectColumn"/> will turn off sorting and cause the clicked column to be selected.
		/// <para/>
		/// Setting ColumnHeaderClickBehavior to a value of <see cref="DevComponents.WPF.Controls.ColumnHeaderClickBehavior.SortColumn"/> will turn off column selection and cause the column to be sorted.
		/// </remarks>
		[Category("Behavior"), Browsable(true), Description("Determines what happens when a column header is clicked.")]
		public ColumnHeaderClickBehavior ColumnHeaderClickBehavior
		{
			get { return (ColumnHeaderClickBehavior)GetValue(ColumnHeaderClickBehaviorProperty); }
			set { SetCurrentValue(ColumnHeaderClickBehaviorProperty, value); }
		}

		/// <summary>
		/// Gets or sets the way the AdvGrid column header responds to click events.
		/// </summary>
		/// <remarks>
		/// This property controls whether click events are raised on mouse press, release or automatically based
		/// on the requirements of the UI (for example column resizing will force a click on mouse press).
		/// </remarks>
		[Browsable(true), Category("Behavior"), Description("Determines whether click event is raised on mouse press or release.")]
		public ClickMode ColumnHeaderClickMode
		{
			get { return (ClickMode)GetValue(ColumnHeaderClickModeProperty); }
			set { SetCurrentValue(ColumnHeaderClickModeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the first row number to be displayed in the row headers.
		/// </summary>
		/// <remarks>
		/// The default is 1, but you can set this property to any number and the Grid will adjust
		/// the row numbers displayed by the offset specified. For example setting the property to 100 will
		/// cause the first row to be displayed as 100, the second as 101 and so on.
		/// <para>The FirstRowNumber will have no effect if ShowRowNumbers is set to false or the RowHeaderControls
		/// have been cleared.</para>
		/// </remarks>
		[Category("View"), Browsable(true), Description("The number displayed in the row header for the first row.")]
		public int FirstRowNumber
		{
			get { return (int)GetValue(FirstRowNumberProperty); }
			set { SetCurrentValue(FirstRowNumberProperty, value); }
		}

		public AdvGridHeaderCornerClickBehavior HeaderCornerClickBehavior
		{
			get { return (AdvGridHeaderCornerClickBehavior)GetValue(HeaderCornerClickBehaviorProperty); }
			set { SetCurrentValue(HeaderCornerClickBehaviorProperty, value); }
		}

		[Browsable(true), Category("View"), Description("Determines whether the header of a row containing a selected cell should be highlighted.")]
		public bool HighlightSelectedCellRowHeader
		{
			get { return (bool)GetValue(HighlightSelectedCellRowHeaderProperty); }
			set { SetCurrentValue(HighlightSelectedCellRowHeaderProperty, value); }
		}

		/// <summary>
		///  Gets or sets whether or not the built-in header context menu is enabled.
		/// </summary>
		/// <remarks>
		/// Setting this property to true enables the built-n header context menu. The built-in context menu can be replaced by setting the HeaderContextMenu
		/// property on ColumnDefinitions.
		/// </remarks>
		[Category("Behavior"), Browsable(true), Description("Determines whether the built-in column header context menu is enabled.")]
		public bool IsContextMenuEnabled
		{
			get { return (bool)GetValue(IsContextMenuEnabledProperty); }
			set { SetCurrentValue(IsContextMenuEnabledProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether the user can change the width of the headers.
		/// </summary>
		[Category("Behavior"), Browsable(true), Description("Determines whether the user can change the width of the row headers.")]
		public bool LockRowHeaderWidth
		{
			get { return (bool)GetValue(LockRowHeaderWidthProperty); }
			set { SetCurrentValue(LockRowHeaderWidthProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether the user can change the heights of the rows.
		/// </summary>
		[Category("Behavior"), Browsable(true), Description("Determines whether the user can change row heights.")]
		public bool LockRowHeights
		{
			get { return (bool)GetValue(LockRowHeightsProperty); }
			set { SetCurrentValue(LockRowHeightsProperty, value); }
		}

		/// <summary>
		/// Gets or sets the DataTemplate used to display the details of a row header. This is a dependency property.
		/// </summary>
		/// <value>
		/// The DataTemplate that is used to to display the details of a row header. The default is a null reference.
		/// </value>
		public DataTemplate RowDetailsTemplate
		{
			get { return (DataTemplate)GetValue(RowDetailsTemplateProperty); }
			set { SetCurrentValue(RowDetailsTemplateProperty, value); }
		}

		public object TopContent
		{
			get { return GetValue(TopContentProperty); }
			set { SetValue(TopContentProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value that indicates whether row details are shown.
		/// </summary>
		/// <remarks>
		/// This property provides the ability to bind to row the state of rows details being displayed.
		/// </remarks>
		public AdvGridRowDetailsShowMode RowDetailsShowMode
		{
			get { return (AdvGridRowDetailsShowMode)GetValue(RowDetailsShowModeProperty); }
			set { SetCurrentValue(RowDetailsShowModeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the width of the row header column. This is a dependency property.
		/// </summary>
		/// <value>
		/// The width of the row header column in device-independent units. The default value of NaN
		/// results in auto-sizing.
		/// </value>
		[Category("View"), Browsable(true), Description("Specifies the width of the row headers. The default vaule of NaN results in auto-sizing.")]
		public double RowHeaderWidth
		{
			get { return (double)GetValue(RowHeaderWidthProperty); }
			set { SetCurrentValue(RowHeaderWidthProperty, value); }
		}

		[Browsable(true), Category("Behavior"), Description("Determines whether cells or rows or both are selectable.")]
		public AdvGridSelectionUnit SelectionUnit
		{
			get { return (AdvGridSelectionUnit)GetValue(SelectionUnitProperty); }
			set { SetValue(SelectionUnitProperty, value); }
		}

		public bool ShowColumnGroupingPanel
		{
			get { return (bool)GetValue(ShowColumnGroupingPanelProperty); }
			set { SetCurrentValue(ShowColumnGroupingPanelProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether column headers are shown.
		/// </summary>
		/// <remarks>
		/// This property controls whether column headers are shown or hidden.
		/// </remarks>
		[Category("View"), Browsable(true), Description("Determines whether colum headers are shown.")]
		public bool ShowColumnHeader
		{
			get { return (bool)GetValue(ShowColumnHeaderProperty); }
			set { SetCurrentValue(ShowColumnHeaderProperty, value); }
		}

		public bool ShowRowDetailsRootLine
		{
			get { return (bool)GetValue(ShowRowDetailsRootLineProperty); }
			set { SetCurrentValue(ShowRowDetailsRootLineProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether the RowHeaders are shown.
		/// </summary>
		/// <remarks>
		/// This property controls whether row headers are shown or hidden.
		/// </remarks>
		[Browsable(true), Category("View"), Description("Determines whether the row headers are shown.")]
		public bool ShowRowHeaders
		{
			get { return (bool)GetValue(ShowRowHeadersProperty); }
			set { SetCurrentValue(ShowRowHeadersProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether default row header numbers are shown.
		/// </summary>
		/// <remarks>
		/// This property controls whether the row headers contain a number corresponding to the row index.
		/// </remarks>
		[Category("View"), Browsable(true), Description("Determines whether default row header content should contain the row's index.")]
		public bool ShowRowNumbers
		{
			get { return (bool)GetValue(ShowRowNumbersProperty); }
			set { SetCurrentValue(ShowRowNumbersProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether or not vertical grid lines are shown.
		/// </summary>
		/// <remarks>
		/// Setting the property to true will cause vertical gridlines to be displayed. Setting the property to
		/// false will make the gridlines invisible.
		/// </remarks>
		[Category("View"), Browsable(true), Description("Determines whether vertical grid lines are shown.")]
		public bool ShowVerticalGridLines
		{
			get { return (bool)GetValue(ShowVerticalGridLinesProperty); }
			set { SetCurrentValue(ShowVerticalGridLinesProperty, value); }
		}

		/// <summary>
		/// Gets or sets a Brush value that will be used when drawing the vertical grid lines.
		/// </summary>
		/// <remarks>
		/// The VerticalGridLineBrush property is used to specify the Brush used to render
		/// vertical gridlines in the control. This property will override the inherited Style.
		/// </remarks>
		[Category("View"), Browsable(true), Description("Specifies the brush used to draw vertical grid lines.")]
		public Brush VerticalGridLineBrush
		{
			get { return (Brush)GetValue(VerticalGridLineBrushProperty); }
			set { SetCurrentValue(VerticalGridLineBrushProperty, value); }
		}

		protected internal override bool CellSelectInternal
		{
			// Cell selection is on for both Cell and CellOrRowHeader, and off for Row and None.
			get { return SelectionUnit == AdvGridSelectionUnit.CellOrRowHeader || SelectionUnit == AdvGridSelectionUnit.Cell; }
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// If the template part is not named HeaderCorner, the first corner found among the
			// descendants is used instead.
			HeaderCorner = GetTemplateChild("HeaderCorner") as AdvGridHeaderCorner ?? this.GetFirstDescendent<AdvGridHeaderCorner>();
			if (HeaderCorner != null)
			{
				HeaderCorner.Grid = this;
				HeaderCorner.Click += (s, e) =>
				{
					// Marking e as handled seems like a bad thing to do, but we don't need a column header since we're
					// overriding click functionality
					e.Handled = true;
					// The routed HeaderCornerClick event is raised only after the click itself is
					// marked handled.
					OnHeaderCornerClick();
				};
			}

			if (ColumnDefinitions != null)
			{
				// Columns that already exist when the template is applied count as explicit
				// columns, so automatic generation is switched off and cannot replace them.
				AutoGenerateColumns = false;
			}
			else if (HasItems && AutoGenerateColumns)
			{
				GenerateColumnsFromData();
			}

			// If AutoSetRowHeaderWidth was never given a value, it follows RowHeaderWidth. It
			// becomes true only when no width was set, so an explicit width is never overwritten
			// by measured header widths.
			if (DependencyExtensions.IsUnsetValue(AutoSetRowHeaderWidthProperty, this))
			{
				AutoSetRowHeaderWidth = DependencyExtensions.IsUnsetValue(RowHeaderWidthProperty, this);
			}

			// With no items there are no row headers to measure yet. The corner's width is taken
			// later as a starting value, and only if the grid is still empty at that point.
			if (AutoSetRowHeaderWidth && ShowRowHeaders && HeaderCorner != null && !HasItems)
			{
				// If this is specified we need to wait presumably until there is data to determine this
				Dispatcher.BeginInvoke((Action)(() => 
				{
					// Another check in case the user set a value by the time the 
					// dispatcher invokes this
					if (!HasItems && DependencyExtensions.IsUnsetValue(RowHeaderWidthProperty, this)) 
					{ 
						// This goes through RowHeaderWidth's changed callback, so the panel's
						// horizontal scroll data is refreshed as well.
						RowHeaderWidth = HeaderCorner.ActualWidth; 
					} 
				}));
			}

			UpdateColumnHeaderCanClick();
		}

		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(e);

			if (e.Property == ItemsSourceProperty)
			{
				// Before the template is applied, generation waits for OnApplyTemplate or
				// OnHasItemsChanged.
				if (IsTemplateApplied && AutoGenerateColumns)
				{
					GenerateColumnsFromData();
				}
			}
			else if (e.Property == ColumnDefinitionsProperty)
			{
				// Because we're setting a ColumnDefinitions collection we don't want to auto generate columns
				// to avoid potential of doing it twice. The user is explicitly clearing the collection
				// to auto generate as a way of refreshing so this is expected.
				AutoGenerateColumns = false;
			}
		}

		protected override void PrepareColumnDefinitions(ColumnDefinitionCollection oldCollection, ColumnDefinitionCollection newCollection)
		{
			base.PrepareColumnDefinitions(oldCollection, newCollection);

			// If the collection being set was null, the task is nearly complete already since we don't need to 
			// generate or handle defaults
			if (newCollection == null)
			{	
				return;
			}
			// Defaults are bound and the expander column is added before the collection is made
			// active, so the items view never sees a half-prepared collection.
			EnsureDefaultValues(newCollection);
			EnsureFixedColumns(newCollection);
			Items.SetActiveColumnDefinitions(newCollection);
		}

		protected override void OnItemsChanged(ItemsChangedRoutedEventArgs args)
		{
			// We try to keep the row numbers up-to-date when the items change, because items can
			// be removed/added by the user or other logic, which would require us to update the
			// row numbers
			if (IsLoaded)
			{
				UpdateRowNumbers();
			}

			base.OnItemsChanged(args);
		}

		protected override void OnHasItemsChanged()
		{
			// Generation happens here only when no columns exist yet, so an explicit or earlier
			// generated set is not replaced when items first arrive.
			if (IsTemplateApplied && HasItems && ColumnDefinitions == null && AutoGenerateColumns)
			{
				// If we don't have columns and there is data, go ahead generate and set
				GenerateColumnsFromData();
			}

			base.OnHasItemsChanged();
		}

		protected override bool CanAddtoCurrentSelection(AdvRowControl selectedRow)
		{
			// Row selection must first pass the base rules. The cell overload below does not call
			// its base first.
			if (!base.CanAddtoCurrentSelection(selectedRow)) { return false; }
			if (SelectionUnit == AdvGridSelectionUnit.None)
			{
				return false;
			}
			if (SelectionUnit == AdvGridSelectionUnit.Row)
			{
				return true;
			}
			// In CellOrRowHeader mode, rows can be added only while no cells are selected. The
			// cell overload applies the reverse rule, so the two kinds of selection never mix.
			return SelectionUnit == AdvGridSelectionUnit.CellOrRowHeader && SelectedCells.Count == 0;
		}

		protected override bool CanAddtoCurrentSelection(AdvCellControl selectedCell)
		{
			if (SelectionUnit == AdvGridSelectionUnit.None)
			{
				return false;
			}
			if (SelectionUnit == AdvGridSelectionUnit.Cell)
			{
				return true;
			}
			// Cells can be added only while no rows are selected, which mirrors the row rule
			// above.
			return SelectionUnit == AdvGridSelectionUnit.CellOrRowHeader && SelectedItems.Count == 0;
		}

		protected virtual void OnAutoGeneratingColumn(AutoGeneratingColumnEventArgs args)
		{
			// Handlers see the event before the column is added, so they may edit the column or
			// mark it handled to drop it.
			RaiseEvent(args);
		}

		protected virtual void OnHeaderCornerClick()
		{
			RaiseEvent(new RoutedEventArgs(HeaderCornerClickEvent, this));
		}

		internal void RegisterRowHeaderWidth(double headerWidth)
		{
			if (AutoSetRowHeaderWidth)
			{
				// The width only grows. NaN, meaning auto, takes the first reported width. For
				// example, reports of 30, then 24, then 42 leave the width at 30, then 30, then
				// 42.
				if (double.IsNaN(RowHeaderWidth) || headerWidth > RowHeaderWidth)
				{
					RowHeaderWidth = headerWidth;
				}
			}
		}

		private void UpdateColumnHeaderCanClick()
		{
			// The corner exists only after the template is applied. Until then, property callbacks
			// that reach this method do nothing, and OnApplyTemplate calls it again.
			if (HeaderCorner == null) { return; }

			switch (HeaderCornerClickBehavior)
			{
				case AdvGridHeaderCornerClickBehavior.NotClickable:
					HeaderCorner.CanClick = false;
					break;
				case AdvGridHeaderCornerClickBehavior.Auto:
					// In Auto mode the corner can be clicked only when header clicks select
					// columns. With sorting it stays inert.
					HeaderCorner.CanClick = ColumnHeaderClickBehavior == ColumnHeaderClickBehavior.SelectColumn;
					break;
				default:
					HeaderCorner.CanClick = true;
					break;
			}
		}

		private void HandleRowDetailsShowModeChanged(AdvGridRowDetailsShowMode oldMode, AdvGridRowDetailsShowMode newMode)
		{
			// Only changes into or out of toggle-button mode add or remove the expander column.
			if (oldMode == AdvGridRowDetailsShowMode.ShowWithToggleButton || newMode == AdvGridRowDetailsShowMode.ShowWithToggleButton)
			{
				EnsureFixedColumns(ColumnDefinitions);
			}

			if (newMode == AdvGridRowDetailsShowMode.ShowWhenRowSelected)
			{
				while (true)
				{
					// The rows are queried again on every pass instead of being walked with
					// foreach, so each pass sees the rows as they are after the dispatcher wait
					// below. The loop ends only when no realized row with a details template is
					// left closed.
					AdvGridRow row = ExistingRows.OfType<AdvGridRow>().FirstOrDefault(r => r.DetailsTemplate != null && !r.IsDetailsSectionOpen);
					if (row == null) { return; }
					row.IsDetailsSectionOpen = true;
					// Opening one section at a time and then yielding until ContextIdle lets
					// layout and rendering run between openings.
					DispatcherHelper.WaitForPriority(DispatcherPriority.ContextIdle);
				}
			}
			else if (newMode == AdvGridRowDetailsShowMode.ShowNone)
			{
				// Rows that are already closed are skipped, so no needless change notifications
				// are raised.
				foreach (AdvGridRow row in ExistingRows)
				{
					if (row.IsDetailsSectionOpen) { row.IsDetailsSectionOpen = false; }
				}
			}
		}

		private void HandleShowRowDetailsRootLineChanged()
		{
			// The root line applies only in toggle-button mode. In that mode, only rows with an
			// open section are refreshed.
			if (RowDetailsShowMode != AdvGridRowDetailsShowMode.ShowWithToggleButton) { return; }
			foreach (AdvGridRow row in ExistingRows)
			{
				if (row.IsDetailsSectionOpen)
				{
					row.SetupRootLineAdorner(true);
				}
			}
		}


		private void EnsureFixedColumns(ColumnDefinitionCollection columnDefinitions)
		{
			if (columnDefinitions == null) { return; }

			// SingleOrDefault throws if more than one fixed column carries the expander id, so at
			// most one such column may exist.
			var column = columnDefinitions.HasFixedColumns
							 ? columnDefinitions.FixedColumns.SingleOrDefault(c => c.Id == RowDetailsExpanderColumnId)
							 : null;

			// If we're showing a toggle button need the special column
			if (RowDetailsShowMode == AdvGridRowDetailsShowMode.ShowWithToggleButton)
			{
				if (column != null) { return; }
				// If the resource cannot be found, no expander column is added and no error is
				// raised.
				column = FindResource(RowDetailsExpandButtonColumnDefinitionKey) as ColumnDefinition;
				if (column == null) { return; }
				// The id is stamped on the column so it can be found again and removed when the
				// show mode changes.
				column.Id = RowDetailsExpanderColumnId;
				columnDefinitions.FixedColumns.Add(column);
			}
			else
			{
				// If there is a special column, remove it
				if (column != null) { columnDefinitions.FixedColumns.Remove(column); }
			}
		}

		private void GenerateColumnsFromData()
		{
			var dataView = ItemsSource as DataView;
			if (dataView != null)
			{
				// A DataView is read from its table schema, so columns can be built even when it
				// has no rows.
				GenerateColumnsFromDataView(dataView);
			}
			else if (Items.HasItems)
			{
				// Other sources need at least one item, because the columns come from the first
				// item's type.
				GenerateColumnsFromFirstRowData(Items[0]);
			}

			// Assigning ColumnDefinitions in the generators goes through OnPropertyChanged, which
			// turns AutoGenerateColumns off. Turning it back on here keeps generation active, so a
			// later ItemsSource change still rebuilds the columns.
			AutoGenerateColumns = true;
		}

		// Generates column definitions from the first item of a non-generic enumurable source.
		private void GenerateColumnsFromFirstRowData(object firstItem)
		{
			// The first item may be a row container rather than data. In that case its DataContext
			// is inspected, and nothing is generated if it has none.
			if (firstItem is AdvGridRow)
			{
				firstItem = ((AdvGridRow)firstItem).DataContext;
				if (firstItem == null)
				{
					return;
				}
			}
			var columns = new ColumnDefinitionCollection();
			// Only public instance properties of the first item's runtime type become columns.
			// Later items of another type are not looked at.
			foreach (var property in firstItem.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				string displayName = GetDisplayName(property);
				if (displayName != null)
				{	// not prevented from display
					var cellEditable = IsByRowEditingEnabled;
					var editorSettings = (EditorSettings)property.GetCustomAttributes(typeof(EditorSettings), true).FirstOrDefault();
					// A property marked with EditorSettings gets an editable cell even when by-row
					// editing is off.
					if (editorSettings != null) { cellEditable = true; }
					var column = new ColumnDefinition
					{
						Header = displayName,
						BindingMemberPath = property.Name,
						CellIsEditable = cellEditable,
						EditorSettings = editorSettings,
					};
					var args = new AutoGeneratingColumnEventArgs(AutoGeneratingColumnEvent, column, property, this);
					OnAutoGeneratingColumn(args);
					// only add the column if the user has not marked it handled
					if (!args.Handled) { columns.Add(column); }
				}
			}

			// If nothing is generated, or every column is vetoed, ColumnDefinitions is left
			// untouched rather than replaced by an empty collection.
			if (columns.Count > 0) { ColumnDefinitions = columns; }
		}

		private static string GetDisplayName(PropertyInfo property)
		{
			var att = property.GetCustomAttributes(typeof(DisplayNameAttribute), true).FirstOrDefault() as DisplayNameAttribute;
			// Without a DisplayName attribute, the property name is used as the header.
			return att == null ? property.Name : att.DisplayName;
		}

		private void GenerateColumnsFromDataView(DataView dataView)
		{
			var columns = new ColumnDefinitionCollection();
			// A view without a table yields no columns, so the existing definitions stay in place.
			if (dataView.Table != null)
			{
				foreach (DataColumn col in dataView.Table.Columns)
				{
					var column = new ColumnDefinition
					{
						Header = col.Caption,
						BindingMemberPath = col.ColumnName,
						EditorSettings = EditorSettingsFactory.GetSettings(col.DataType),
						CellIsEditable = IsByRowEditingEnabled,
					};
					var args = new AutoGeneratingColumnEventArgs(AutoGeneratingColumnEvent, column, col, this);
					OnAutoGeneratingColumn(args);
					if (!args.Handled) { columns.Add(column); }
				}
			}

			if (columns.Count > 0) { ColumnDefinitions = columns; }
		}

		private void UpdateRowNumbers()
		{
			// Before the template is applied there are no containers to number, so this returns
			// without doing anything.
			if (!IsTemplateApplied) { return; }

			int index = FirstRowNumber;
			// Only realized containers are renumbered. Containers realized later have to get their
			// number elsewhere.
			foreach (var row in this.ItemContainerManager.RealizedContainers.OfType<AdvGridRow>())
			{
				// The displayed number is the item's position plus FirstRowNumber. An item at
				// index 4 with FirstRowNumber 100 shows 104, and with the default of 1 it shows 5.
				row.RowNumber = Items.IndexOf(row.Item) + index;
			}
		}

		private void EnsureDefaultValues(ColumnDefinitionCollection newCollection)
		{
			// Each shared setting follows one rule. If the collection has no value of its own, the
			// collection follows the grid. Otherwise the grid takes the collection's value. Both
			// directions use TwoWay, so later edits on either side reach the other.
			if (DependencyExtensions.IsUnsetValue(ColumnDefinitionCollection.AlternationCountProperty, newCollection))
			{
				newCollection.Bind(ColumnDefinitionCollection.AlternationCountProperty, this, ColumnAlternationCountProperty, BindingMode.TwoWay);
			}
			else
			{
				this.Bind(ColumnAlternationCountProperty, newCollection, ColumnDefinitionCollection.AlternationCountProperty, BindingMode.TwoWay);
			}

			if (DependencyExtensions.IsUnsetValue(ColumnDefinitionCollection.ShowHeaderProperty, newCollection))
			{
				newCollection.Bind(ColumnDefinitionCollection.ShowHeaderProperty, this, ShowColumnHeaderProperty, BindingMode.TwoWay);
			}
			else
			{
				this.Bind(ShowColumnHeaderProperty, newCollection, ColumnDefinitionCollection.ShowHeaderProperty, BindingMode.TwoWay);
			}

			if (DependencyExtensions.IsUnsetValue(ColumnDefinitionCollection.ShowGridLinesProperty, newCollection))
			{
				newCollection.Bind(ColumnDefinitionCollection.ShowGridLinesProperty, this, ShowVerticalGridLinesProperty, BindingMode.TwoWay);
			}
			else
			{
				this.Bind(ShowVerticalGridLinesProperty, newCollection, ColumnDefinitionCollection.ShowGridLinesProperty, BindingMode.TwoWay);
			}

			if (DependencyExtensions.IsUnsetValue(ColumnDefinitionCollection.GridLineBrushProperty, newCollection))
			{
				newCollection.Bind(ColumnDefinitionCollection.GridLineBrushProperty, this, VerticalGridLineBrushProperty, BindingMode.TwoWay);
			}
			else
			{
				this.Bind(VerticalGridLineBrushProperty, newCollection, ColumnDefinitionCollection.GridLineBrushProperty, BindingMode.TwoWay);
				// The horizontal lines take the collection's brush one way, and only when the grid
				// has no horizontal brush of its own.
				if (DependencyExtensions.IsUnsetValue(AdvTabularControl.HorizontalGridLineBrushProperty, this))
				{
					this.Bind(AdvTabularControl.HorizontalGridLineBrushProperty, newCollection, ColumnDefinitionCollection.GridLineBrushProperty, BindingMode.OneWay);
				}
			}

			if (DependencyExtensions.IsUnsetValue(ColumnDefinitionCollection.HeaderClickBehaviorProperty, newCollection))
			{
				newCollection.Bind(ColumnDefinitionCollection.HeaderClickBehaviorProperty, this, ColumnHeaderClickBehaviorProperty, BindingMode.TwoWay);
			}
			else
			{
				this.Bind(ColumnHeaderClickBehaviorProperty, newCollection, ColumnDefinitionCollection.HeaderClickBehaviorProperty, BindingMode.TwoWay);
			}

			if (DependencyExtensions.IsUnsetValue(ColumnDefinitionCollection.HeaderClickModeProperty, newCollection))
			{
				newCollection.Bind(ColumnDefinitionCollection.HeaderClickModeProperty, this, ColumnHeaderClickModeProperty, BindingMode.TwoWay);
			}
			else
			{
				this.Bind(ColumnHeaderClickModeProperty, newCollection, ColumnDefinitionCollection.HeaderClickModeProperty, BindingMode.TwoWay);
			}

			if (DependencyExtensions.IsUnsetValue(ColumnDefinitionCollection.AllowColumnReorderProperty, newCollection))
			{
				newCollection.Bind(ColumnDefinitionCollection.AllowColumnReorderProperty, this, AllowColumnReorderProperty, BindingMode.TwoWay);
			}
			else
			{
				this.Bind(AllowColumnReorderProperty, newCollection, ColumnDefinitionCollection.AllowColumnReorderProperty, BindingMode.TwoWay);
			}

			if (DependencyExtensions.IsUnsetValue(ColumnDefinitionCollection.AllowColumnResizeProperty, newCollection))
			{
				newCollection.Bind(ColumnDefinitionCollection.AllowColumnResizeProperty, this, AllowColumnResizeProperty, BindingMode.TwoWay);
			}
			else
			{
				this.Bind(AllowColumnResizeProperty, newCollection, ColumnDefinitionCollection.AllowColumnResizeProperty, BindingMode.TwoWay);
			}

			if (DependencyExtensions.IsUnsetValue(ColumnDefinitionCollection.IsContextMenuEnabledProperty, newCollection))
			{
				newCollection.Bind(ColumnDefinitionCollection.IsContextMenuEnabledProperty, this, IsContextMenuEnabledProperty, BindingMode.TwoWay);
			}
			else
			{
				this.Bind(IsContextMenuEnabledProperty, newCollection, ColumnDefinitionCollection.IsContextMenuEnabledProperty, BindingMode.TwoWay);
			}
		}
	}
}
