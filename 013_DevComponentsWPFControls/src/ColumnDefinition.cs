using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using DevComponents.WPF.Controls;

namespace DevComponents.WPF.Controls
{
	/// <summary>
	/// Defines the set of properties that can be applied to all columns.
	/// </summary>
	/// <remarks>
	/// These properties are expected to be defined by the user. No default auto-generation
	/// using reflection is provided.
	/// </remarks>
	public class ColumnDefinition : FrameworkContentElement
	{
		#region Public Events

		/// <summary>
		/// Raised when a property on element changes.
		/// </summary>
		/// <remarks>
		/// This event is not part of WPF architecture but it allows on class to expose notifications that only it cares about.
		/// </remarks>
		public event DependencyPropertyChangedEventHandler PropertyChanged;
		#endregion

		#region Construction
		/// <summary>
		/// Initializes a new instance of the <see cref="ColumnDefinition"/> class.
		/// </summary>
		public ColumnDefinition()
		{
			// Settings and binding are built the first time the column is used for a container.
			this.NeedsEditorSettingsAndBinding = true;
		}
		#endregion //Construction

		#region Events

		/// <summary>
		/// Called when one of the dependency properties are changed.
		/// </summary>
		/// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
		{
			// Every dependency property change, including the notice-only PixelWidth events raised
			// in this class, is passed on to PropertyChanged listeners.
			base.OnPropertyChanged(e);
			// The handler is copied to a local first, so a handler removed on another thread
			// between the check and the call cannot cause a null call.
			var pc = PropertyChanged;
			if (pc != null)
				pc(this, e);
		}
		#endregion // Events

		#region Public Properties
		/// <summary>
		/// Gets the ID of the column or null if there is not one set.
		/// </summary>
		public string Id { get; set; }

		/// <summary>
		/// Gets whether the column should automatically size to fit within its width to fit its content. This 
		/// automatic process occurs when the column becomes visible for the first time, when new data arrives, or
		/// when SetSizeToFitContent is called.
		/// </summary>
		public bool AutoSizeToFitContent { get; set; }

		/// <summary>
		/// Gets the parent collection, which is of a more derived type.
		/// </summary>
		public ColumnDefinitionCollection ParentCollection
		{
			// The cast assumes that a column's logical parent is always a
			// ColumnDefinitionCollection. Any other parent type throws.
			get { return (ColumnDefinitionCollection)this.Parent; }
		}

		/// <summary>
		/// Gets auto size padding value.
		/// </summary>
		public double AutoSizePadding { get; set; }
		/// <summary>
		/// Gets or sets the binding.
		/// </summary>
		/// <value>The binding.</value>
		public Binding Binding
		{
			get { return this._Binding; }
			set
			{
				_Binding = value;
				// Any binding change, null included, makes editor settings and binding be set up
				// again for the next container.
				NeedsEditorSettingsAndBinding = true;
			}
		}
		/// <summary>
		/// Gets whether editor settings need initialized when the column is created for a container.
		/// </summary>
		internal bool NeedsEditorSettingsAndBinding { get; private set; }

		/// <summary>
		/// Gets the list of SelectedItems in rows for the selected cells in the given column
		/// </summary>
		public ObservableCollection<object> SelectedCellRowItems
		{
			get
			{
				// The collection is created lazily once, and its handler is attached only at
				// creation. Replacing _SelectedCellRowItems elsewhere would lose
				// IsCellSelectedWithin updates.
				if (this._SelectedCellRowItems != null)
					return this._SelectedCellRowItems;
				this._SelectedCellRowItems = new ObservableCollection<object>();
				this._SelectedCellRowItems.CollectionChanged += this.HandleSelectedCellsChanged;
				return this._SelectedCellRowItems;
			}
		}

		/// <summary>
		/// Gets the pin command.
		/// </summary>
		public ICommand PinCommand
		{
			get
			{
				if (this._PinCommand != null)
					return this._PinCommand;
				// The parameter goes through ToString and Enum.Parse. It must be a ColumnPin value
				// or the name of one. The command can run only when the column is not already at
				// that pin.
				this._PinCommand = new RelayCommand(
					p => this.Pin = (ColumnPin)Enum.Parse(typeof(ColumnPin), p.ToString()),
					p => this.Pin != (ColumnPin)Enum.Parse(typeof(ColumnPin), p.ToString()));
				return this._PinCommand;
			}
		}
		#endregion // Public Properties

		#region Non-public Properties
		/// <summary>
		/// Gets whether the user has explicitly set the pixel width
		/// </summary>
		internal bool HasUserSetPixelWidth { get; set; }

		/// <summary>
		/// Gets whether the column is currently auto-sizing itself to its content
		/// </summary>
		internal bool IsAutoSizing
		{
			get
			{
				// _AutoSizeFlag acts as a small state machine. 0 means idle after settling, 4
				// means the first settlement was taken, 5 means a requested resize was taken, 6
				// means the first settlement is pending, and 7 means a resize was requested. Below
				// 4 (only 0 here), auto-sizing also needs AutoSizeToFitContent to be set.
				if (this._AutoSizeFlag < AfterFirstSettlement)
				{
					return this.AutoSizeToFitContent && this.Width.IsAuto && !this.HasUserSetPixelWidth;
				}

				// While the first settlement is pending or just taken, an Auto width with no
				// user-set pixel width counts as auto-sizing whether or not AutoSizeToFitContent
				// is set.
				if (this._AutoSizeFlag == AnticipateFirstSettlement || this._AutoSizeFlag == AfterFirstSettlement)
				{
					return this.Width.IsAuto && !this.HasUserSetPixelWidth;
				}
				// still waiting for content to settle
				return true;
			}
		}

		/// <summary>
		/// Gets the 0-based index of this column within its parent.
		/// </summary>
		internal int IndexInParent
		{
			get
			{
				// Returns -1 when the column has no parent collection or is not among
				// PinOrderedColumns. The index is in pin order, not declaration order.
				ColumnDefinitionCollection parent = this.ParentCollection;
				if (parent == null)
					return -1;
				return parent.PinOrderedColumns.IndexOf(this);
			}
		}

		/// <summary>
		/// Gets the ColumnDefinition of the next column, if any.
		/// </summary>
		internal ColumnDefinition NextColumn
		{
			get
			{
				ColumnDefinitionCollection parent = this.ParentCollection;
				if (parent == null)
					return null;
				IList<ColumnDefinition> columns = parent.PinOrderedColumns;
				int index = columns.IndexOf(this);
				// Returns null for the last column and for a column not found in the pin-ordered
				// list.
				return (index >= 0 && index < columns.Count - 1) ? columns[index + 1] : null;
			}
		}

		/// <summary>
		/// Gets the ColumnDefinition of the previous column, if any.
		/// </summary>
		internal ColumnDefinition PreviousColumn
		{
			get
			{
				ColumnDefinitionCollection parent = this.ParentCollection;
				if (parent == null)
					return null;
				IList<ColumnDefinition> columns = parent.PinOrderedColumns;
				int index = columns.IndexOf(this);
				// Returns null for the first column, and also when the column is not found (index
				// -1).
				return (index <= 0) ? null : columns[index - 1];
			}
		}
		#endregion //Non-Public Properties

		/// <summary>
		/// Identifies the <see cref="AllowColumnResize"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty AllowColumnResizeProperty = DependencyProperty.Register("AllowColumnResize", typeof(Boolean),
																				   typeof(ColumnDefinition),
																				   new UIPropertyMetadata(true));

		/// <summary>
		/// Identifies the <see cref="Background"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty BackgroundProperty =
			Control.BackgroundProperty.AddOwner(typeof(ColumnDefinition));
		/// <summary>
		/// Identifies the <see cref="BeginEditTriggerMode"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty BeginEditTriggerModeProperty =
			DependencyProperty.Register("BeginEditTriggerMode", typeof(BeginEditTriggerMode), typeof(ColumnDefinition),
										new PropertyMetadata(BeginEditTriggerMode.DoubleClickOrKeyDown));

		/// <summary>
		/// Identifies the <see cref="BindingMemberPath"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty BindingMemberPathProperty =
			DependencyProperty.Register("BindingMemberPath", typeof(String), typeof(ColumnDefinition),
										new PropertyMetadata(null, (s, e) =>
										{
											// A new member path makes the old binding stale.
											// Clearing it lets EnsureEditorSettingsAndBinding
											// build a new one from the path. The Binding setter
											// also raises the needs-init flag.
											ColumnDefinition me = (ColumnDefinition)s;
											me.NeedsEditorSettingsAndBinding = true;
											me.Binding = null;
										}));

		/// <summary>
		/// Identifies the <see cref="CanGroupBy"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty CanGroupByProperty =
			DependencyProperty.Register("CanGroupBy", typeof(Boolean), typeof(ColumnDefinition),
										new UIPropertyMetadata(true));

		/// <summary>
		/// Identifies the <see cref="CellContentTemplate"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty CellContentTemplateProperty =
			DependencyProperty.Register("CellContentTemplate", typeof(DataTemplate), typeof(ColumnDefinition));

		/// <summary>
		/// Identifies the <see cref="CellEditorStyle"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty CellEditorStyleProperty = DependencyProperty.Register("CellEditorStyle", typeof(Style),
																									typeof(ColumnDefinition),
																									new UIPropertyMetadata(null));

		/// <summary>
		/// Identifies the <see cref="CellEditTemplate"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty CellEditTemplateProperty =
			DependencyProperty.Register("CellEditTemplate", typeof(ControlTemplate), typeof(ColumnDefinition));
		/// <summary>
		/// Identifies the <see cref="CellForeground"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty CellForegroundProperty = DependencyProperty.Register("CellForeground", typeof(Brush),
																										typeof(ColumnDefinition),
																										new UIPropertyMetadata(
																											Brushes.Black));

		/// <summary>
		/// Identifies the <see cref="CellHorizontalContentAlignment"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty CellHorizontalContentAlignmentProperty =
			DependencyProperty.Register("CellHorizontalContentAlignment",
										typeof(HorizontalAlignment), typeof(ColumnDefinition));
		/// <summary>
		/// Identifies the <see cref="CellIsEditable"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty CellIsEditableProperty =
			DependencyProperty.Register("CellIsEditable", typeof(Boolean), typeof(ColumnDefinition));
		/// <summary>
		/// Identifies the <see cref="CellIsSelectable"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty CellIsSelectableProperty =
			DependencyProperty.Register("CellIsSelectable", typeof(Boolean), typeof(ColumnDefinition),
										new UIPropertyMetadata(true));
		/// <summary>
		/// Identifies the <see cref="CellPadding"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty CellPaddingProperty = DependencyProperty.Register("CellPadding", typeof(Thickness),
																									typeof(ColumnDefinition));

		/// <summary>
		/// Identifies the <see cref="CellStyle"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty CellStyleProperty = DependencyProperty.Register("CellStyle", typeof(Style),
																								typeof(ColumnDefinition),
																								new UIPropertyMetadata(null));

		/// <summary>
		/// Identifies the <see cref="CellVerticalContentAlignment"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty CellVerticalContentAlignmentProperty =
			DependencyProperty.Register("CellVerticalContentAlignment",
										typeof(VerticalAlignment), typeof(ColumnDefinition));

		/// <summary>
		/// Identifies the <see cref="ColumnFilter"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ColumnFilterProperty =
			DependencyProperty.Register("ColumnFilter", typeof(Predicate<object>), typeof(ColumnDefinition),
										new UIPropertyMetadata(null));

		/// <summary>
		/// Identifies the <see cref="ColumnIndex"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ColumnIndexProperty =
			DependencyProperty.Register("ColumnIndex", typeof(int), typeof(ColumnDefinition),
										new UIPropertyMetadata(-1));

		/// <summary>
		/// Identifies the <see cref="ColumnSort"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ColumnSortProperty =
			DependencyProperty.Register("ColumnSort", typeof(ColumnSort), typeof(ColumnDefinition),
										new PropertyMetadata(ColumnSort.None));

		/// <summary>
		/// Identifies the <see cref="ContextMenuOptions"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ContextMenuOptionsProperty =
			DependencyProperty.Register("ContextMenuOptions", typeof(ColumnHeaderContextMenuOptions), typeof(ColumnDefinition),
										new UIPropertyMetadata(ColumnHeaderContextMenuOptions.Pin | ColumnHeaderContextMenuOptions.Group | ColumnHeaderContextMenuOptions.Sort | ColumnHeaderContextMenuOptions.Hide));
		/// <summary>
		/// Identifies the <see cref="DoubleClickHeaderGridlineSizesToContent"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty DoubleClickHeaderGridlineSizesToContentProperty = DependencyProperty.Register(
			"DoubleClickHeaderGridlineSizesToContent", typeof(bool), typeof(ColumnDefinition), new PropertyMetadata(false));

		/// <summary>
		/// Identifies the <see cref="EditorSettings"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty EditorSettingsProperty =
			DependencyProperty.Register("EditorSettings", typeof(EditorSettings),
										typeof(ColumnDefinition),
										new UIPropertyMetadata(null, (s, e) => ((ColumnDefinition)s).HandleEditorSettingsChanged((EditorSettings)e.NewValue)));

		/// <summary>
		/// Identifies the <see cref="GridLineBrush"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty GridLineBrushProperty = DependencyProperty.Register("GridLineBrush", typeof(Brush),
																									typeof(ColumnDefinition));

		/// <summary>
		/// Identifies the <see cref="GridLineWidth"/> dependency property.
		/// </summary>
		/// <value>The width of the grid line.</value>
		public static readonly DependencyProperty GridLineWidthProperty = DependencyProperty.Register("GridLineWidth", typeof(double),
																									typeof(ColumnDefinition),
																									new PropertyMetadata(1d));
		/// <summary>
		/// Starts as Collapsed. It is internal, so only this assembly sets it.
		/// </summary>
		internal static readonly DependencyProperty GridLineVisibilityProperty = DependencyProperty.Register("GridLineVisibility", typeof(Visibility),
																									typeof(ColumnDefinition),
																									new UIPropertyMetadata(Visibility.Collapsed));

		/// <summary>
		/// Identifies the <see cref="GroupByLevel"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty GroupByLevelProperty =
			DependencyProperty.Register("GroupByLevel", typeof(int), typeof(ColumnDefinition),
										new UIPropertyMetadata(
											0, null,
											(s, v) =>
											{
												// The coerced level is always 0 or more, and always
												// 0 when CanGroupBy is false.
												ColumnDefinition me = (ColumnDefinition)s;
												if (!me.CanGroupBy)
													return 0;
												if ((int)v >= 0)
													return v;
												return 0;
											}));

		/// <summary>
		/// Identifies the <see cref="GroupItemDescriptor"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty GroupItemDescriptorProperty =
			DependencyProperty.Register("GroupItemDescriptor", typeof(GroupItemDescriptor),
										typeof(ColumnDefinition),
										new PropertyMetadata((PropertyChangedCallback)null));

		/// <summary>
		/// Identifies the <see cref="Header"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty HeaderProperty =
			DependencyProperty.Register("Header", typeof(object), typeof(ColumnDefinition));
		/// <summary>
		/// Identifies the <see cref="HeaderTemplate"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty HeaderTemplateProperty =
			DependencyProperty.Register("HeaderTemplate", typeof(DataTemplate), typeof(ColumnDefinition));
		/// <summary>
		/// Identifies the <see cref="HeaderTemplateSelector"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty HeaderTemplateSelectorProperty =
			DependencyProperty.Register("HeaderTemplateSelector", typeof(DataTemplateSelector),
										typeof(ColumnDefinition),
										new PropertyMetadata((PropertyChangedCallback)null));
		/// <summary>
		/// Identifies the <see cref="HeaderBackground"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty HeaderBackgroundProperty = DependencyProperty.Register("HeaderBackground", typeof(Brush),
																									typeof(ColumnDefinition),
																									new UIPropertyMetadata(null));
		/// <summary>
		/// Identifies the <see cref="HeaderBorderThickness"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty HeaderBorderThicknessProperty = DependencyProperty.Register("HeaderBorderThickness",
																											typeof(Thickness),
																											typeof(ColumnDefinition));
		/// <summary>
		/// Identifies the <see cref="HeaderClickBehavior"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty HeaderClickBehaviorProperty = DependencyProperty.Register("HeaderClickBehavior",
																											typeof(ColumnHeaderClickBehavior),
																											typeof(ColumnDefinition),
																											new UIPropertyMetadata(ColumnHeaderClickBehavior.Nothing));

		/// <summary>
		/// Identifies the <see cref="HeaderClickMode"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty HeaderClickModeProperty =
			DependencyProperty.Register("HeaderClickMode", typeof(ClickMode), typeof(ColumnDefinition),
										new UIPropertyMetadata(ClickMode.Release));

		/// <summary>
		/// Identifies the <see cref="HorizontalContentAlignment"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty HorizontalContentAlignmentProperty =
			Control.HorizontalContentAlignmentProperty.AddOwner(typeof(ColumnDefinition));

		internal static readonly DependencyProperty IsCellSelectedWithinProperty =
			DependencyProperty.Register("IsCellSelectedWithin", typeof(bool), typeof(ColumnDefinition),
										new UIPropertyMetadata(false));

		/// <summary>
		/// The key stays private, so only this assembly can change IsColumnVirtualized, through the
		/// internal setter.
		/// </summary>
		private static readonly DependencyPropertyKey _IsColumnVirtualizedPropertyKey =
			DependencyProperty.RegisterReadOnly("IsColumnVirtualized", typeof(Boolean), typeof(ColumnDefinition),
										new UIPropertyMetadata(false));
		/// <summary>
		/// Identifies the <see cref="IsColumnVirtualized"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsColumnVirtualizedProperty = _IsColumnVirtualizedPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the <see cref="IsLocked"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsLockedProperty = DependencyProperty.Register("IsLocked", typeof(bool), typeof(ColumnDefinition),
																								new UIPropertyMetadata(false));

		/// <summary>
		/// Identifies the <see cref="IsSelectable"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsSelectableProperty =
			DependencyProperty.Register("IsSelectable", typeof(Boolean), typeof(ColumnDefinition),
										new UIPropertyMetadata(true));

		/// <summary>
		/// Identifies the <see cref="IsSelected"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsSelectedProperty =
			DependencyProperty.Register("IsSelected", typeof(Boolean), typeof(ColumnDefinition),
										new FrameworkPropertyMetadata(false, null,
																	  (s, v) => (bool)v
																		? ((ColumnDefinition)s).IsSelectable
																		: v));

		/// <summary>
		/// Identifies the <see cref="Pin"/> dependency property.
		/// </summary>
		/// <value>The pin.</value>
		public static readonly DependencyProperty PinProperty = DependencyProperty.Register("Pin", typeof(ColumnPin),
																							typeof(ColumnDefinition),
																							new UIPropertyMetadata(
																								ColumnPin.NotPinned));
		/// <summary>
		/// The key stays private. PixelWidth is changed only by the Width callback and by the
		/// internal methods of this class.
		/// </summary>
		private static readonly DependencyPropertyKey _PixelWidthPropertyKey =
			DependencyProperty.RegisterReadOnly("PixelWidth", typeof(Double), typeof(ColumnDefinition),
												new UIPropertyMetadata((double)0));
		/// <summary>
		/// Identifies the <see cref="PixelWidth"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty PixelWidthProperty = _PixelWidthPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the <see cref="Padding"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty PaddingProperty =
			Control.PaddingProperty.AddOwner(typeof(ColumnDefinition));

		/// <summary>
		/// Identifies the <see cref="PresenterStyle"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty PresenterStyleProperty =
			DependencyProperty.Register("PresenterStyle", typeof(Style), typeof(ColumnDefinition));
		/// <summary>
		/// Identifies the <see cref="ShowHeader"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ShowHeaderProperty = DependencyProperty.Register("ShowHeader", typeof(bool),
																								typeof(ColumnDefinition),
																								new PropertyMetadata(true));
		/// <summary>
		/// Identifies the <see cref="SortPriorityLevel"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SortPriorityLevelProperty = DependencyProperty.Register("SortPriorityLevel", typeof(int),
																									typeof(ColumnDefinition),
																									new PropertyMetadata(0));
		/// <summary>
		/// Identifies the <see cref="StringFormat"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty StringFormatProperty = DependencyProperty.Register("StringFormat", typeof(String),
																									typeof(ColumnDefinition));
		/// <summary>
		/// Identifies the <see cref="Width"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty WidthProperty = DependencyProperty.Register("Width", typeof(GridLength),
																							typeof(ColumnDefinition),
																							new UIPropertyMetadata(
																								GridLength.Auto,
																								(s, e) =>
																								{
																									// Only absolute widths are copied into PixelWidth.
																									// For Auto and star widths, PixelWidth is left to
																									// the auto-size and star logic
																									// (RegisterWidthForAutoSize, SetStarredPixelWidth).
																									GridLength gl = (GridLength)e.NewValue;
																									if (gl.IsAbsolute)
																										((ColumnDefinition)s).PixelWidth = gl.Value;
																								}));

		/// <summary>
		/// Identifies the <see cref="VerticalContentAlignment"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty VerticalContentAlignmentProperty =
			Control.VerticalContentAlignmentProperty.AddOwner(typeof(ColumnDefinition));

		/// <summary>
		/// Identifies the <see cref="Visibility"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty VisibilityProperty =
			UIElement.VisibilityProperty.AddOwner(typeof(ColumnDefinition));

		#region Dependency Property Wrappers
		/// <summary>
		/// Gets or sets whether the user may resize the column.
		/// </summary>
		public bool AllowColumnResize
		{
			get { return (bool)this.GetValue(AllowColumnResizeProperty); }
			set { this.SetValue(AllowColumnResizeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the background brush.
		/// </summary>
		public Brush Background
		{
			get { return (Brush)this.GetValue(BackgroundProperty); }
			// SetCurrentValue changes the value without replacing a binding or style setter
			// already applied to this property. The other setters that use it work the same way.
			set { this.SetCurrentValue(BackgroundProperty, value); }
		}

		/// <summary>
		/// Gets or sets what begins editing of a cell.
		/// </summary>
		public BeginEditTriggerMode BeginEditTriggerMode
		{
			get { return (BeginEditTriggerMode)this.GetValue(BeginEditTriggerModeProperty); }
			set { this.SetValue(BeginEditTriggerModeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the path of the data member the cells are bound to.
		/// </summary>
		public string BindingMemberPath
		{
			get { return (string)this.GetValue(BindingMemberPathProperty); }
			set { this.SetValue(BindingMemberPathProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether the column can be grouped by.
		/// </summary>
		public bool CanGroupBy
		{
			get { return (bool)this.GetValue(CanGroupByProperty); }
			set { this.SetCurrentValue(CanGroupByProperty, value); }
		}

		/// <summary>
		/// Gets or sets the template for the cell content.
		/// </summary>
		public DataTemplate CellContentTemplate
		{
			get { return (DataTemplate)this.GetValue(CellContentTemplateProperty); }
			set { this.SetValue(CellContentTemplateProperty, value); }
		}

		/// <summary>
		/// Gets or sets the style of the cell editor.
		/// </summary>
		public Style CellEditorStyle
		{
			get { return (Style)this.GetValue(CellEditorStyleProperty); }
			set { this.SetCurrentValue(CellEditorStyleProperty, value); }
		}

		/// <summary>
		/// Gets or sets the template used while a cell is edited.
		/// </summary>
		public ControlTemplate CellEditTemplate
		{
			get { return (ControlTemplate)this.GetValue(CellEditTemplateProperty); }
			set { this.SetValue(CellEditTemplateProperty, value); }
		}

		/// <summary>
		/// Gets or sets the foreground brush of the cells.
		/// </summary>
		public Brush CellForeground
		{
			get { return (Brush)this.GetValue(CellForegroundProperty); }
			set { this.SetCurrentValue(CellForegroundProperty, value); }
		}

		/// <summary>
		/// Gets or sets the horizontal alignment of the cell content.
		/// </summary>
		public HorizontalAlignment CellHorizontalContentAlignment
		{
			get { return (HorizontalAlignment)this.GetValue(CellHorizontalContentAlignmentProperty); }
			set { this.SetValue(CellHorizontalContentAlignmentProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether the cells can be edited.
		/// </summary>
		public bool CellIsEditable
		{
			get { return (bool)this.GetValue(CellIsEditableProperty); }
			set { this.SetValue(CellIsEditableProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether the cells can be selected.
		/// </summary>
		public bool CellIsSelectable
		{
			get { return (bool)this.GetValue(CellIsSelectableProperty); }
			set { this.SetValue(CellIsSelectableProperty, value); }
		}

		/// <summary>
		/// Gets or sets the padding of the cells.
		/// </summary>
		public Thickness CellPadding
		{
			get { return (Thickness)this.GetValue(CellPaddingProperty); }
			set { this.SetCurrentValue(CellPaddingProperty, value); }
		}

		/// <summary>
		/// Gets or sets the style of the cells.
		/// </summary>
		public Style CellStyle
		{
			get { return (Style)this.GetValue(CellStyleProperty); }
			set { this.SetValue(CellStyleProperty, value); }
		}

		/// <summary>
		/// Gets or sets the vertical alignment of the cell content.
		/// </summary>
		public VerticalAlignment CellVerticalContentAlignment
		{
			get { return (VerticalAlignment)this.GetValue(CellVerticalContentAlignmentProperty); }
			set { this.SetValue(CellVerticalContentAlignmentProperty, value); }
		}

		/// <summary>
		/// Gets or sets the filter applied by the column.
		/// </summary>
		public Predicate<object> ColumnFilter
		{
			get { return (Predicate<object>)this.GetValue(ColumnFilterProperty); }
			set { this.SetCurrentValue(ColumnFilterProperty, value); }
		}

		/// <summary>
		/// Gets or sets the index of the column.
		/// </summary>
		public int ColumnIndex
		{
			get { return (int)this.GetValue(ColumnIndexProperty); }
			set { this.SetCurrentValue(ColumnIndexProperty, value); }
		}

		/// <summary>
		/// Gets or sets the sort direction of the column.
		/// </summary>
		public ColumnSort ColumnSort
		{
			get { return (ColumnSort)this.GetValue(ColumnSortProperty); }
			set { this.SetValue(ColumnSortProperty, value); }
		}

		/// <summary>
		/// Gets or sets the options shown in the header context menu.
		/// </summary>
		public ColumnHeaderContextMenuOptions ContextMenuOptions
		{
			get { return (ColumnHeaderContextMenuOptions)this.GetValue(ContextMenuOptionsProperty); }
			set { this.SetCurrentValue(ContextMenuOptionsProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether double clicking the header grid line sizes the column to its content.
		/// </summary>
		public bool DoubleClickHeaderGridlineSizesToContent
		{
			get { return (bool)this.GetValue(DoubleClickHeaderGridlineSizesToContentProperty); }
			set { this.SetValue(DoubleClickHeaderGridlineSizesToContentProperty, value); }
		}

		/// <summary>
		/// Gets or sets the editor settings.
		/// </summary>
		public EditorSettings EditorSettings
		{
			get { return (EditorSettings)this.GetValue(EditorSettingsProperty); }
			set { this.SetCurrentValue(EditorSettingsProperty, value); }
		}

		/// <summary>
		/// Gets or sets the grid line brush.
		/// </summary>
		public Brush GridLineBrush
		{
			get { return (Brush)this.GetValue(GridLineBrushProperty); }
			set { this.SetValue(GridLineBrushProperty, value); }
		}

		/// <summary>
		/// Gets or sets the width of the grid line.
		/// </summary>
		public double GridLineWidth
		{
			get { return (double)this.GetValue(GridLineWidthProperty); }
			set { this.SetCurrentValue(GridLineWidthProperty, value); }
		}

		internal Visibility GridLineVisibility
		{
			get { return (Visibility)this.GetValue(GridLineVisibilityProperty); }
			set { this.SetCurrentValue(GridLineVisibilityProperty, value); }
		}

		/// <summary>
		/// Gets or sets the group by level.
		/// </summary>
		public int GroupByLevel
		{
			get { return (int)this.GetValue(GroupByLevelProperty); }
			set { this.SetCurrentValue(GroupByLevelProperty, value); }
		}

		/// <summary>
		/// Gets or sets the group item descriptor.
		/// </summary>
		public GroupItemDescriptor GroupItemDescriptor
		{
			get { return (GroupItemDescriptor)this.GetValue(GroupItemDescriptorProperty); }
			set { this.SetValue(GroupItemDescriptorProperty, value); }
		}

		/// <summary>
		/// Gets or sets the header.
		/// </summary>
		public object Header
		{
			get { return this.GetValue(HeaderProperty); }
			set { this.SetValue(HeaderProperty, value); }
		}

		/// <summary>
		/// Gets or sets the header template.
		/// </summary>
		public DataTemplate HeaderTemplate
		{
			get { return (DataTemplate)this.GetValue(HeaderTemplateProperty); }
			set { this.SetValue(HeaderTemplateProperty, value); }
		}

		/// <summary>
		/// Gets or sets the header template selector.
		/// </summary>
		public DataTemplateSelector HeaderTemplateSelector
		{
			get { return (DataTemplateSelector)this.GetValue(HeaderTemplateSelectorProperty); }
			set { this.SetCurrentValue(HeaderTemplateSelectorProperty, value); }
		}

		/// <summary>
		/// Gets or sets the header background.
		/// </summary>
		public Brush HeaderBackground
		{
			get { return (Brush)this.GetValue(HeaderBackgroundProperty); }
			set { this.SetValue(HeaderBackgroundProperty, value); }
		}

		/// <summary>
		/// Gets or sets the header border thickness.
		/// </summary>
		public Thickness HeaderBorderThickness
		{
			get { return (Thickness)this.GetValue(HeaderBorderThicknessProperty); }
			set { this.SetCurrentValue(HeaderBorderThicknessProperty, value); }
		}

		/// <summary>
		/// Gets or sets what happens when the header is clicked.
		/// </summary>
		public ColumnHeaderClickBehavior HeaderClickBehavior
		{
			get { return (ColumnHeaderClickBehavior)this.GetValue(HeaderClickBehaviorProperty); }
			set { this.SetCurrentValue(HeaderClickBehaviorProperty, value); }
		}

		/// <summary>
		/// Gets or sets when the header click occurs.
		/// </summary>
		public ClickMode HeaderClickMode
		{
			get { return (ClickMode)this.GetValue(HeaderClickModeProperty); }
			set { this.SetValue(HeaderClickModeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the horizontal content alignment.
		/// </summary>
		public HorizontalAlignment HorizontalContentAlignment
		{
			get { return (HorizontalAlignment)this.GetValue(HorizontalContentAlignmentProperty); }
			set { this.SetCurrentValue(HorizontalContentAlignmentProperty, value); }
		}

		/// <summary>
		/// Gets whether any cell within the column is selected.
		/// </summary>
		public bool IsCellSelectedWithin
		{
			get { return (bool)this.GetValue(IsCellSelectedWithinProperty); }
			private set { this.SetCurrentValue(IsCellSelectedWithinProperty, value); }
		}

		/// <summary>
		/// Gets whether the column is virtualized.
		/// </summary>
		public bool IsColumnVirtualized
		{
			get { return (bool)this.GetValue(IsColumnVirtualizedProperty); }
			internal set { this.SetValue(_IsColumnVirtualizedPropertyKey, value); }
		}

		/// <summary>
		/// Gets or sets whether the column is locked.
		/// </summary>
		public bool IsLocked
		{
			get { return (bool)this.GetValue(IsLockedProperty); }
			set { this.SetValue(IsLockedProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether the column can be selected.
		/// </summary>
		public bool IsSelectable
		{
			get { return (bool)this.GetValue(IsSelectableProperty); }
			set { this.SetCurrentValue(IsSelectableProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether the column is selected.
		/// </summary>
		public bool IsSelected
		{
			get { return (bool)this.GetValue(IsSelectedProperty); }
			set { this.SetCurrentValue(IsSelectedProperty, value); }
		}

		/// <summary>
		/// Gets or sets where the column is pinned.
		/// </summary>
		public ColumnPin Pin
		{
			get { return (ColumnPin)this.GetValue(PinProperty); }
			set { this.SetCurrentValue(PinProperty, value); }
		}

		/// <summary>
		/// Gets the width of the column in pixels.
		/// </summary>
		public double PixelWidth
		{
			get { return (double)this.GetValue(PixelWidthProperty); }
			private set { this.SetValue(_PixelWidthPropertyKey, value); }
		}

		/// <summary>
		/// Gets or sets the padding.
		/// </summary>
		public Thickness Padding
		{
			get { return (Thickness)this.GetValue(PaddingProperty); }
			set { this.SetValue(PaddingProperty, value); }
		}

		/// <summary>
		/// Gets or sets the presenter style.
		/// </summary>
		public Style PresenterStyle
		{
			get { return (Style)this.GetValue(PresenterStyleProperty); }
			set { this.SetValue(PresenterStyleProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether the header is shown.
		/// </summary>
		public bool ShowHeader
		{
			get { return (bool)this.GetValue(ShowHeaderProperty); }
			set { this.SetValue(ShowHeaderProperty, value); }
		}

		/// <summary>
		/// Gets or sets the sort priority level.
		/// </summary>
		public int SortPriorityLevel
		{
			get { return (int)this.GetValue(SortPriorityLevelProperty); }
			set { this.SetCurrentValue(SortPriorityLevelProperty, value); }
		}

		/// <summary>
		/// Gets or sets the string format.
		/// </summary>
		public string StringFormat
		{
			get { return (string)this.GetValue(StringFormatProperty); }
			set { this.SetValue(StringFormatProperty, value); }
		}

		/// <summary>
		/// Gets or sets the width.
		/// </summary>
		public GridLength Width
		{
			get { return (GridLength)this.GetValue(WidthProperty); }
			set { this.SetValue(WidthProperty, value); }
		}

		/// <summary>
		/// Gets or sets the vertical content alignment.
		/// </summary>
		public VerticalAlignment VerticalContentAlignment
		{
			get { return (VerticalAlignment)this.GetValue(VerticalContentAlignmentProperty); }
			set { this.SetCurrentValue(VerticalContentAlignmentProperty, value); }
		}

		/// <summary>
		/// Gets or sets the visibility.
		/// </summary>
		public Visibility Visibility
		{
			get { return (Visibility)this.GetValue(VisibilityProperty); }
			set { this.SetValue(VisibilityProperty, value); }
		}
		#endregion //Dependency Property Wrappers

		#region Private Fields
		/// <summary>
		/// These values are ordered on purpose: the code compares them with &lt; and subtracts 2
		/// from them. Changing one value means rechecking IsAutoSizing and
		/// RegisterWidthForAutoSize.
		/// </summary>
		private const byte AfterFirstSettlement = 4;
		private const byte AnticipateFirstSettlement = 6;
		private const byte SizeToFitRequested = 7;

		/// <summary>
		/// Starts as "first settlement pending" so that the first width reported for an Auto column
		/// is taken as it is.
		/// </summary>
		private byte _AutoSizeFlag = AnticipateFirstSettlement;
		private Binding _Binding;
		private ObservableCollection<object> _SelectedCellRowItems;
		private RelayCommand _PinCommand;
		#endregion //Private Fields

		#region Public Methods
		/// <summary>
		/// Requests that the column sizes itself to fit its content.
		/// </summary>
		public void SetSizeToFitContent()
		{
			// Setting the flag to 7 makes the next reported width replace PixelWidth instead of
			// only growing it.
			this._AutoSizeFlag = SizeToFitRequested;
			// Old and new values are the same. This is a notice only: it makes PropertyChanged
			// listeners see a PixelWidth change and run layout again. The dependency property
			// value itself does not change.
			this.OnPropertyChanged(new DependencyPropertyChangedEventArgs(ColumnDefinition.PixelWidthProperty, this.PixelWidth, this.PixelWidth));
		}
		#endregion //Public Methods

		#region Internal Methods
		/// <summary>
		/// Validates the column definition and populates default values where empty.
		/// </summary>
		/// <param name="dataContext">Representative data for the intended container.</param>
		/// <param name="itemType">The item type.</param>
		/// <returns>The updated editor settings.</returns>
		internal EditorSettings EnsureEditorSettingsAndBinding(object dataContext, Type itemType)
		{
			// The path is taken from BindingMemberPath first and falls back to an existing
			// Binding's path. The property is looked up on the Binding source first, then on the
			// data context, then on the item type. The first available one wins.
			EditorSettings es = this.EditorSettings;
			PropertyInfo pi = null;
			string bmp = this.BindingMemberPath;
			if (string.IsNullOrEmpty(bmp)
				&& this.Binding != null
				&& this.Binding.Path != null)
				bmp = this.Binding.Path.Path;
			if (!string.IsNullOrWhiteSpace(bmp))
			{
				// A whitespace-only path is skipped here and below, so no property lookup and no
				// binding is made for it.
				if (this.Binding != null && this.Binding.Source != null)
					pi = this.Binding.Source.GetProperty(bmp);
				else if (dataContext != null)
					pi = dataContext.GetProperty(bmp);
				else if (itemType != null)
					pi = itemType.GetProperty(bmp);
			}
			// A binding is built only when none exists. A Binding set by the caller is kept, and
			// only its validation rules are replaced below.
			if (this.Binding == null && !string.IsNullOrWhiteSpace(bmp))
			{
				// TwoWay needs the column to be editable. When the property is found, it also
				// needs a public setter, because GetSetMethod() without arguments returns only a
				// public one. When no property is found, editability alone decides.
				bool canWrite = this.CellIsEditable;
				if (canWrite && pi != null)
					canWrite = pi.CanWrite && pi.GetSetMethod() != null;
				// With UpdateSourceTrigger.Explicit, edited values reach the source only when
				// UpdateSource is called on the binding expression.
				this.Binding = new Binding(bmp)
				{
					Mode = canWrite ? BindingMode.TwoWay : BindingMode.OneWay,
					ValidatesOnExceptions = true,
					ValidatesOnDataErrors = true,
					NotifyOnValidationError = true,
					UpdateSourceTrigger = UpdateSourceTrigger.Explicit
				};
			}
			// Ensure the editor settings
			if (es == null)
				this.EditorSettings = es = EditorSettingsFactory.GetSettings(pi);
			else if (es.PropertyType == null && pi != null)
				es.PropertyType = pi.PropertyType;
			// Rules are copied from the editor settings every time this runs. They replace any
			// rules the binding already had.
			if (es != null && this.Binding != null)
				ApplyValidationRules(this.Binding, es.ValidationRules);
			// This must stay after the EditorSettings assignment above. That assignment runs
			// HandleEditorSettingsChanged, which sets the flag back to true.
			this.NeedsEditorSettingsAndBinding = false;
			return es;
		}

		/// <summary>
		/// Returns the data (source) property name for sort description use.
		/// </summary>
		/// <returns></returns>
		internal string GetPropertyNameForSortDescription()
		{
			// Any non-null BindingMemberPath is returned as it is, including an empty string. Only
			// a null path falls back to the binding path.
			if (this.BindingMemberPath != null)
				return this.BindingMemberPath;
			// Returns null when neither a member path nor a binding path exists.
			Binding bd = this.Binding;
			if (bd != null && bd.Path != null)
				return bd.Path.Path;
			return null;
		}
		/// <summary>
		/// Sets the calculated pixel width of the column without changing its Width.
		/// </summary>
		/// <param name="pixelWidth">The new pixel width.</param>
		internal void SetStarredPixelWidth(double pixelWidth)
		{
			// Width is left unchanged, so a star column keeps its star value while its measured
			// pixels change.
			this.PixelWidth = pixelWidth;
		}

		/// <summary>
		/// Handles an explicit width set by the user. For a starred column the star value is scaled
		/// to match the requested pixel width; the pixel width is then set.
		/// </summary>
		/// <param name="pixelWidth">Public set is new Pixels, &gt; 0.</param>
		internal void UserSetPixelWidth(double pixelWidth)
		{
			// Once this is set, IsAutoSizing stops treating an Auto column as auto-sizing, until
			// ResetAutoSizing runs with overrideUserSetWidth.
			this.HasUserSetPixelWidth = true;
			double value;
			if (this.Width.IsStar)  // "*"
			{
				// When we have starred behavior, just set the star value, and PixelWidth will grow or shrink.
				if (pixelWidth > 0 && this.PixelWidth > 0)
				{
					// The star value is scaled by the ratio of requested to current pixels. For
					// example, 2* at 100 px asked to become 150 px gives 3*.
					value = this.Width.Value * pixelWidth / this.PixelWidth;
				}
				else
					value = .0001; // some small but non-zero value
				this.Width = new GridLength(value, GridUnitType.Star);
			}
			// PixelWidth is set directly for every unit type, including after a star change, so it
			// shows the requested pixels right away.
			this.PixelWidth = pixelWidth;
		}

		/// <summary>
		/// The observed width changed while the column's width is Auto. Update our PixelWidth value
		/// as needed and track how many more of these we are expecting.
		/// </summary>
		/// <param name="width">New width observed for the column's cells</param>
		/// <param name="renderingCells">True if raised during arrange, else a data operation</param>
		internal void RegisterWidthForAutoSize(double width, bool renderingCells)
		{
			// AutoSizePadding is added to every measured width. For example, a width of 100 with
			// padding 8 gives 108.
			var newWidth = width + this.AutoSizePadding;  // gridlines, padding, whatever

			// Flag values 0, 4 and 5 mean the first measurement has already been taken. In that
			// case the width only grows: a narrower cell seen later never shrinks the column. For
			// example, with PixelWidth 120, padding 8 and a cell width of 100, the new width is
			// 108 and is ignored.
			if (this._AutoSizeFlag < AnticipateFirstSettlement)
			{
				if (newWidth > this.PixelWidth)
				{
					this.PixelWidth = newWidth;
				}
			}
			else
			{
				// Flag 6 (first settlement) or 7 (explicit request) takes the measured width
				// exactly, even when it is smaller than the current PixelWidth. This is how a
				// column shrinks to fit.
				this.PixelWidth = width + this.AutoSizePadding;

				// Moves the flag out of its waiting state: 6 becomes 4 for the first settlement
				// and 7 becomes 5 after SetSizeToFitContent. Both results are below
				// AnticipateFirstSettlement, so later calls take the grow-only branch until the
				// idle reset below sets the flag to 0. IsAutoSizing reads 5 as "still settling"
				// and returns true, but reads 4 by the Width and user-width rules.
				this._AutoSizeFlag -= 2;

				// Once the layout is idle, re-enable the auto-size logic.
				this.Dispatcher.BeginInvoke(
					new Action(() => { this._AutoSizeFlag = 0; }),
					DispatcherPriority.ContextIdle);
			}
		}

		/// <summary>
		/// Reset the number of expected additional settlements after another auto-size pass
		/// </summary>
		/// <param name="overrideUserSetWidth">True if we should resume auto-sizing, even if user had previously set a width</param>
		/// <param name="raisePropertyChanged">True to raise the PixelWidth property changed when its cached value will coerce</param>
		internal void ResetAutoSizing(bool overrideUserSetWidth, bool raisePropertyChanged)
		{
			// Auto-sizing resumes only for an Auto width. A width the user set is kept unless
			// overrideUserSetWidth is true, in which case the user flag is also cleared.
			if (this.Width.IsAuto && (!this.HasUserSetPixelWidth || overrideUserSetWidth))
			{
				this.HasUserSetPixelWidth = false;
				// Back to "first settlement pending", so the next reported width is taken exactly.
				this._AutoSizeFlag = ColumnDefinition.AnticipateFirstSettlement;
				if (raisePropertyChanged)
					this.OnPropertyChanged(new DependencyPropertyChangedEventArgs(ColumnDefinition.PixelWidthProperty, this.PixelWidth, this.PixelWidth));
			}
		}

		/// <summary>
		/// Cause our PixelWidth to raise a changed event (such as to retrigger auto-sizing after
		/// the initial column built resets its width and everyone's calculation)
		/// </summary>
		internal void RaisePixelWidthChanged()
		{
			this.OnPropertyChanged(new DependencyPropertyChangedEventArgs(ColumnDefinition.PixelWidthProperty, this.PixelWidth, this.PixelWidth));
		}
		#endregion //Internal Methods

		#region Private Methods
		/// <summary>
		/// Simple relay of selected cell items which is very useful in this control package.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
		private void HandleSelectedCellsChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// This recounts on every change, so Reset, Add and Remove events all give the right
			// true or false value.
			this.IsCellSelectedWithin = this.SelectedCellRowItems.Count > 0;
		}

		private void HandleEditorSettingsChanged(EditorSettings newEditorSettings)
		{
			// New editor settings, null included, need the binding and settings to be set up
			// again.
			this.NeedsEditorSettingsAndBinding = true;
			if (newEditorSettings == null)
				return;
			// Only turn editing on when it is unset. Turning it off may not be the right default since it may be obvious a property setter may be non existent!
			if (!newEditorSettings.IsDefaultForType && ColumnDefinition.CellIsEditableProperty.IsUnsetValue(this, true))
				this.SetCurrentValue(ColumnDefinition.CellIsEditableProperty, true);
		}

		/// <summary>
		/// A null binding is ignored. The rules are added in the order they are listed.
		/// </summary>
		private static void ApplyValidationRules(Binding binding, IEnumerable<ValidationRule> rules)
		{
			if (binding == null)
				return;
			// Clearing first means that running this again on the same binding does not add the
			// rules twice.
			binding.ValidationRules.Clear();
			foreach (ValidationRule rule in rules)
			{
				binding.ValidationRules.Add(rule);
			}
		}
		#endregion
	}
}
