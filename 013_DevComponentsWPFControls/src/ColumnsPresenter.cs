using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.ComponentModel;
using System.Collections.Generic;

namespace DevComponents.WPF.Controls {
	/// <summary>
	/// Represents a control that display headers of columns contained in a AdvTree object. This object is not intended to be used. It is used as a
	/// template part of the SuperTabControl, for instance.
	/// </summary>
	[DesignTimeVisible(false)]
	public class ColumnsPresenter : ItemsControl {
		#region Static constructor
		/// <summary>
		/// Creates a new instance.
		/// </summary>
		static ColumnsPresenter() {
			// Looks up this control's default template by its own type rather than ItemsControl's.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(ColumnsPresenter), new FrameworkPropertyMetadata(typeof(ColumnsPresenter)));
			// Clipping defaults to on so headers scrolled or sized beyond the presenter's bounds
			// are not drawn outside it.
			ClipToBoundsProperty.OverrideMetadata(typeof(ColumnsPresenter), new FrameworkPropertyMetadata(true));
		}
		#endregion

		#region Fields

		private bool _IsTemplateApplied;
		private IColumnsOwner _ColumnsOwner;
		private FrameworkElement _Label;
		#endregion

		#region Events

		internal event EventHandler HeaderHeightChanged;

		#endregion

		#region Properties

		#region ColumnDefinitions
		/// <summary>
		/// Gets the collection of AdvTreeColumn objects displayed by this control.
		/// </summary>
		public ColumnDefinitionCollection ColumnDefinitions {
			// Null until an owner is set, which OnApplyTemplate finds in the visual parents when
			// none was assigned.
			get {
				if(ColumnsOwner == null)
					return null;
				return ColumnsOwner.ColumnDefinitions;
			}
		}
		#endregion

		#region ColumnPresenters
		/// <summary>
		/// Enumerates all column presenters.
		/// </summary>
		public IEnumerable<ColumnPresenter> ColumnPresenters {
			get {
				// Get all the column presenters.
				foreach(object item in Items) {
					// Only generated containers are returned; items whose container has not been
					// created yet are skipped.
					ColumnPresenter cp = ItemContainerGenerator.ContainerFromItem(item) as ColumnPresenter;
					if(cp != null)
						yield return cp;
				}
			}
		}

		internal double LabelHeight {
			get;
			private set;
		}
		#endregion

		#region ColumnScroll
		internal ScrollViewer ColumnScroll {
			get {
				if(ColumnsOwner == null)
					return null;
				return ColumnsOwner.ScrollViewer;
			}
		}
		#endregion

		#region ColumnsOwner
		internal IColumnsOwner ColumnsOwner {
			get {
				return _ColumnsOwner;
			}
			// The handler is moved from the old owner to the new one, so column-set changes are
			// only heard from the current owner. Bindings are then rebuilt against the new
			// collection, clearing values the old collection had set.
			set {
				if(value == _ColumnsOwner)
					return;
				ColumnDefinitionCollection oldCollection;
				if(_ColumnsOwner != null) {
					_ColumnsOwner.ColumnDefinitionsChanged -= HandleColumnDefinitionsChanged;
					oldCollection = _ColumnsOwner.ColumnDefinitions;
				}
				else
					oldCollection = null;
				
				_ColumnsOwner = value;
				ColumnDefinitionCollection newCollection;
				if(_ColumnsOwner != null) {
					newCollection = _ColumnsOwner.ColumnDefinitions;
					_ColumnsOwner.ColumnDefinitionsChanged += HandleColumnDefinitionsChanged;
				}
				else
					newCollection = null;
				SetPropertiesFromDefinition(newCollection, oldCollection);
			}
		}
		#endregion

		#region LeftPinSeparatorWidth
		internal double LeftPinSeparatorWidth {
			get {
				// Zero before the template supplies a ColumnsPresenterPanel.
				if(ItemsHost == null)
					return 0;
				return ItemsHost.LeftPinSeparatorWidth;
			}
		}
		#endregion

		#region RightPinSeparatorWidth
		internal double RightPinSeparatorWidth {
			get {
				if(ItemsHost == null)
					return 0;
				return ItemsHost.RightPinSeparatorWidth;
			}
		}
		#endregion

		#region MaxViewportHeight
		internal double MaxViewportHeight {
			get {
				if(ItemsHost == null)
					return 0;
				return ItemsHost.MaxViewportHeight;
			}
			set {
				// A value set before the template is applied is dropped.
				if(ItemsHost != null)
					ItemsHost.MaxViewportHeight = value;
			}
		}
		#endregion


		#region AllowColumnReorder

		/// <summary>
		/// Identifies the <see cref="AllowColumnReorder"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty AllowColumnReorderProperty = ColumnDefinitionCollection.AllowColumnReorderProperty.AddOwner(typeof(ColumnsPresenter));

		/// <summary>
		/// Gets or sets whether column is able to be reordered by dragging.
		/// </summary>
		public bool AllowColumnReorder {
			get { return (bool)GetValue(AllowColumnReorderProperty); }
			// Unlike the properties using SetCurrentValue, this setter replaces a TwoWay binding
			// made by SetPropertiesFromDefinition with a local value.
			set { this.SetValue(AllowColumnReorderProperty, value); }
		}

		#endregion

		#region AllowColumnResize

		/// <summary>
		/// Identifies the <see cref="AllowColumnResize"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty AllowColumnResizeProperty = ColumnDefinitionCollection.AllowColumnResizeProperty.AddOwner(typeof(ColumnsPresenter));

		/// <summary>
		/// Gets or sets whether column is able to be resized.
		/// </summary>
		public bool AllowColumnResize {
			get { return (bool)GetValue(AllowColumnResizeProperty); }
			set { SetCurrentValue(AllowColumnResizeProperty, value); }
		}

		#endregion

		#region GridLineBrush

		/// <summary>
		/// Identifies the <see cref="GridLineBrush"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty GridLineBrushProperty = ColumnDefinitionCollection.GridLineBrushProperty.AddOwner(typeof(ColumnsPresenter));

		/// <summary>
		/// Gets or sets the brush used to display grid lines between cells.
		/// </summary>
		public Brush GridLineBrush {
			get { return (Brush)GetValue(GridLineBrushProperty); }
			set { SetCurrentValue(GridLineBrushProperty, value); }
		}

		#endregion

		#region HeaderBackground

		/// <summary>
		/// Identifies the <see cref="HeaderBackground"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty HeaderBackgroundProperty = ColumnDefinitionCollection.HeaderBackgroundProperty.AddOwner(typeof(ColumnsPresenter));

		/// <summary>
		/// Gets or sets the column header background brush.
		/// </summary>
		public Brush HeaderBackground {
			get { return (Brush)GetValue(HeaderBackgroundProperty); }
			set { this.SetValue(HeaderBackgroundProperty, value); }
		}

		#region Private static fields
		/// <summary>
		/// Identifies the <see cref="HeaderBackground"/> theme resource key.
		/// </summary>
		public static readonly ResourceKey HeaderBackgroundKey = new ComponentResourceKey(typeof(ColumnsPresenter), "HeaderBackgroundKey");
		#endregion
		#endregion

		#region BorderBrush

		/// <summary>
		/// Identifies the <see cref="BorderBrush"/> theme resource key.
		/// </summary>
		public static readonly ResourceKey BorderBrushKey = new ComponentResourceKey(typeof(ColumnsPresenter), "BorderBrushKey");

		#endregion

		#region Padding

		/// <summary>
		/// Identifies the <see cref="Padding"/> theme resource key.
		/// </summary>
		public static readonly ResourceKey PaddingKey = new ComponentResourceKey(typeof(ColumnsPresenter), "PaddingKey");

		#endregion

		#region HeaderBorderThickness

		/// <summary>
		/// Identifies the <see cref="HeaderBorderThickness"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty HeaderBorderThicknessProperty =
			DependencyProperty.Register("HeaderBorderThickness", typeof(Thickness), typeof(ColumnsPresenter));

		/// <summary>
		/// Gets or set the border thickness for column headers.
		/// </summary>
		public Thickness HeaderBorderThickness {
			get { return (Thickness)GetValue(HeaderBorderThicknessProperty); }
			set { SetCurrentValue(HeaderBorderThicknessProperty, value); }
		}

		#endregion

		#region HeaderClickBehavior

		/// <summary>
		/// Identifies the <see cref="HeaderClickBehavior"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty HeaderClickBehaviorProperty = ColumnDefinitionCollection.HeaderClickBehaviorProperty;

		/// <summary>
		/// Gets or sets whether column can be sorted by clicking column header cell.
		/// </summary>
		public ColumnHeaderClickBehavior HeaderClickBehavior {
			get { return (ColumnHeaderClickBehavior)GetValue(HeaderClickBehaviorProperty); }
			set { SetCurrentValue(HeaderClickBehaviorProperty, value); }
		}

		#endregion

		#region HeaderClickMode
		/// <summary>
		/// Identifies the <see cref="HeaderClickMode"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty HeaderClickModeProperty = ColumnDefinitionCollection.HeaderClickModeProperty.AddOwner(typeof(ColumnsPresenter));

		/// <summary>
		/// Gets or sets the ClickMode for the column headers.
		/// </summary>
		public ClickMode HeaderClickMode {
			get { return (ClickMode)GetValue(HeaderClickModeProperty); }
			set { SetCurrentValue(HeaderClickModeProperty, value); }
		}
		#endregion

		#region HeaderHeight

		#region Private static fields
		private static readonly DependencyPropertyKey _HeaderHeightPropertyKey = DependencyProperty.RegisterReadOnly("HeaderHeight", typeof(double), typeof(ColumnsPresenter),
				new PropertyMetadata((s, e) => ((ColumnsPresenter)s).OnHeaderHeightChanged()));
		#endregion

		/// <summary>
		/// Identifies the <see cref="HeaderHeight"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty HeaderHeightProperty = _HeaderHeightPropertyKey.DependencyProperty;

		/// <summary>
		/// Gets the column header height.
		/// </summary>
		public double HeaderHeight {
			get { return (double)base.GetValue(HeaderHeightProperty); }
			// Changing it raises HeaderHeightChanged through the property-changed callback.
			internal set { base.SetValue(_HeaderHeightPropertyKey, value); }
		}
		#endregion

		#region Label
		/// <summary>
		/// Identifies the <see cref="Label"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty LabelProperty =
			DependencyProperty.Register("Label", typeof(object), typeof(ColumnsPresenter), new UIPropertyMetadata(null));

		/// <summary>
		/// Gets or sets the content of the label area.
		/// </summary>
		public object Label {
			get { return (object)GetValue(LabelProperty); }
			set { SetCurrentValue(LabelProperty, value); }
		}
		#endregion

		#region LabelTemplate
		/// <summary>
		/// Identifies the <see cref="LabelTemplate"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty LabelTemplateProperty =
			DependencyProperty.Register("LabelTemplate", typeof(DataTemplate), typeof(ColumnsPresenter), new UIPropertyMetadata(null));

		/// <summary>
		/// Gets or sets the data template used to display the content of the label area.
		/// </summary>
		public DataTemplate LabelTemplate {
			get { return (DataTemplate)GetValue(LabelTemplateProperty); }
			set { SetCurrentValue(LabelTemplateProperty, value); }
		}
		#endregion

		public static readonly ResourceKey ContextMenuItemStyleKey = new ComponentResourceKey(typeof(ColumnsPresenter), "ContextMenuItemStyleKey");

		#region ShowGridLines

		/// <summary>
		/// Identifies the <see cref="ShowGridLines"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ShowGridLinesProperty = ColumnDefinitionCollection.ShowGridLinesProperty.AddOwner(typeof(ColumnsPresenter));

		/// <summary>
		/// Gets or sets whether grid lines are displayed to separate cells.
		/// </summary>
		public bool ShowGridLines {
			get { return (bool)GetValue(ShowGridLinesProperty); }
			set { SetValue(ShowGridLinesProperty, value); }
		}
		#endregion

		#region ShowHeader
		/// <summary>
		/// Identifies the <see cref="ShowHeader"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ShowHeaderProperty = ColumnDefinitionCollection.ShowHeaderProperty.AddOwner(typeof(ColumnsPresenter));

		/// <summary>
		/// Gets or sets whether column header is visible.
		/// </summary>
		public bool ShowHeader {
			get { return (bool)GetValue(ShowHeaderProperty); }
			set { SetValue(ShowHeaderProperty, value); }
		}
		#endregion

		#region ItemsHost
		internal ColumnsPresenterPanel ItemsHost{
			get;
			private set;
		}
		#endregion
		#endregion

		#region Methods

		#region OnApplyTemplate
		/// <summary>
		/// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding
		/// layout pass) call <see cref="System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an
		/// application. For more information, see Remarks.
		/// </summary>
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			// The flag must be set before SetPropertiesFromDefinition, which does nothing until
			// the template exists.
			_IsTemplateApplied = true;
			if(ColumnsOwner == null)
				ColumnsOwner = this.GetVisualParent<IColumnsOwner>(null, true, false);
			_Label = GetTemplateChild("Label") as FrameworkElement;
			// Falls back to searching descendants when the template does not name its panel
			// "ItemsHost".
			ItemsHost = GetTemplateChild("ItemsHost") as ColumnsPresenterPanel ?? this.GetFirstDescendent<ColumnsPresenterPanel>(null);
			if(ItemsHost != null)
				ItemsHost.Initialize(this);

			// Set properties after applying the template since we need child visuals in order to create bindings.
			SetPropertiesFromDefinition(ColumnDefinitions, null);
		}
		#endregion

		#region MeasureOverride
		/// <summary>
		/// When overridden in a derived class, measures the size in layout required for child elements and determines a size for the
		/// <see cref="T:System.Windows.FrameworkElement"/> derived class.
		/// </summary>
		/// <param name="constraint">An upper limit <see cref="T:System.Windows.Size"/> that should not be exceeded.</param>
		/// <returns>
		/// A <see cref="T:System.Windows.Size"/> that represents the size that is required to arrange child content.
		/// </returns>
		protected override Size MeasureOverride(Size constraint) {
			Size s = base.MeasureOverride(constraint);
			if(_Label!=null)
				LabelHeight = _Label.DesiredSize.Height;
			return s;
		} 
		#endregion

		#region GetContainerForItemOverride
		/// <summary>
		/// Creates or identifies the element that is used to display the given item.
		/// </summary>
		/// <returns>
		/// The element that is used to display the given item.
		/// </returns>
		protected override DependencyObject GetContainerForItemOverride() {
			return new ColumnPresenter();
		} 
		#endregion

		#region PrepareContainerForItemOverride
		/// <summary>
		/// Prepares the specified element to display the specified item. This method is called by the
		/// <see cref="T:System.Windows.Controls.ItemsControl"/> just before the provided element is displayed. Developers can
		/// override this method in a derived class to customize how elements are prepared for display.
		/// </summary>
		/// <param name="element">The element used to display the specified item.</param>
		/// <param name="item">The item to display.</param>
		protected override void PrepareContainerForItemOverride(DependencyObject element, object item) {
			base.PrepareContainerForItemOverride(element, item);
			ColumnPresenter presenter = element as ColumnPresenter;
			if(presenter == null)
				return;
			presenter.ParentColumns = this;
			presenter.ColumnDefinition = item as ColumnDefinition;
			// A header that has its own brush or padding keeps it; otherwise it follows this
			// presenter's value.
			if(Control.BorderBrushProperty.IsUnsetValue(presenter, true))
				presenter.Bind(Control.BorderBrushProperty, this, "BorderBrush");
			if(PaddingProperty.IsUnsetValue(presenter, true))
				presenter.Bind(PaddingProperty, this, "Padding");
		}
		#endregion

		#region ClearContainerForItemOverride
		/// <summary>
		/// Undoes the effects of the <see cref="M:System.Windows.Controls.ItemsControl.PrepareContainerForItemOverride(System.Windows.DependencyObject,System.Object)"/>
		/// method.
		/// </summary>
		/// <param name="element">The container element.</param>
		/// <param name="item">The item.</param>
		protected override void ClearContainerForItemOverride(DependencyObject element, object item) {
			// Selection state is cleared so a recycled container does not show the previous column
			// as selected.
			element.ClearValue(ColumnPresenter.IsSelectedProperty);
			element.ClearValue(ColumnPresenter.IsCellSelectedWithinProperty);
			base.ClearContainerForItemOverride(element, item);
			ColumnPresenter presenter = element as ColumnPresenter;
			if(presenter != null)
				presenter.ColumnDefinition = null;
		}
		#endregion

		private void HandleColumnDefinitionsChanged(object sender, DependencyPropertyChangedEventArgs e) {
			HandleColumnDefinitionsChanged((ColumnDefinitionCollection)e.OldValue, (ColumnDefinitionCollection)e.NewValue);
		}

		private void HandleColumnDefinitionsChanged(ColumnDefinitionCollection oldColumnDefinitions, ColumnDefinitionCollection newColumnDefinitions) {
			if(newColumnDefinitions == null) {
				// With no collection the header list is emptied, and neither bindings nor the
				// panel are updated.
				ClearValue(ItemsControl.ItemsSourceProperty);
				return;
			}
			// Before the template is applied nothing is bound; OnApplyTemplate does that later
			// with the current collection.
			if(_IsTemplateApplied) {
				SetPropertiesFromDefinition(newColumnDefinitions, oldColumnDefinitions);
				ColumnsPresenterPanel ih = this.GetItemsHost() as ColumnsPresenterPanel;
				if(ih != null)
					ih.NotifyColumnDefinitionsChanged(oldColumnDefinitions, newColumnDefinitions);
			}
		}

		private void OnHeaderHeightChanged() {
			if(HeaderHeightChanged != null)
				HeaderHeightChanged(this, new EventArgs());
		}

		/// <summary>
		/// Binds this presenter's header settings to the column collection. A null collection only
		/// clears the items, and only when an old one existed.
		/// </summary>
		private void SetPropertiesFromDefinition(ColumnDefinitionCollection definitions, ColumnDefinitionCollection oldDefinitions) {
			if(_IsTemplateApplied == false)
				return;
			if(definitions != null) {
				ItemsSource = definitions.InternalColumns;
				SetPropertyFromDefinition(oldDefinitions, definitions, ColumnDefinitionCollection.ColumnsPresenterStyleProperty, FrameworkElement.StyleProperty, BindingMode.OneWay);
				SetPropertyFromDefinition(oldDefinitions, definitions, ColumnDefinitionCollection.ColumnStyleProperty, ItemsControl.ItemContainerStyleProperty, BindingMode.OneWay);
				SetPropertyFromDefinition(oldDefinitions, definitions, ColumnDefinitionCollection.ShowGridLinesProperty, ShowGridLinesProperty, BindingMode.TwoWay);
				SetPropertyFromDefinition(oldDefinitions, definitions, ColumnDefinitionCollection.GridLineBrushProperty, GridLineBrushProperty, BindingMode.OneWay);
				SetPropertyFromDefinition(oldDefinitions, definitions, ColumnDefinitionCollection.ShowHeaderProperty, ShowHeaderProperty, BindingMode.TwoWay);
				SetPropertyFromDefinition(oldDefinitions, definitions, ColumnDefinitionCollection.HeaderBackgroundProperty, HeaderBackgroundProperty, BindingMode.OneWay);
				SetPropertyFromDefinition(oldDefinitions, definitions, ColumnDefinitionCollection.BorderBrushProperty, Control.BorderBrushProperty, BindingMode.OneWay);
				SetPropertyFromDefinition(oldDefinitions, definitions, ColumnDefinitionCollection.BorderThicknessProperty, Control.BorderThicknessProperty, BindingMode.OneWay);
				SetPropertyFromDefinition(oldDefinitions, definitions, ColumnDefinitionCollection.PaddingProperty, Control.PaddingProperty, BindingMode.OneWay);
				SetPropertyFromDefinition(oldDefinitions, definitions, ColumnDefinitionCollection.MarginProperty, FrameworkElement.MarginProperty, BindingMode.OneWay);
				SetPropertyFromDefinition(oldDefinitions, definitions, ColumnDefinitionCollection.HorizontalContentAlignmentProperty, Control.HorizontalContentAlignmentProperty, BindingMode.OneWay);
				SetPropertyFromDefinition(oldDefinitions, definitions, ColumnDefinitionCollection.AllowColumnReorderProperty, AllowColumnReorderProperty, BindingMode.TwoWay);
				SetPropertyFromDefinition(oldDefinitions, definitions, ColumnDefinitionCollection.AllowColumnResizeProperty, AllowColumnResizeProperty, BindingMode.TwoWay);
				SetPropertyFromDefinition(oldDefinitions, definitions, ColumnDefinitionCollection.HorizontalAlignmentProperty, FrameworkElement.HorizontalAlignmentProperty, BindingMode.OneWay);
				SetPropertyFromDefinition(oldDefinitions, definitions, ColumnDefinitionCollection.HeaderClickBehaviorProperty, HeaderClickBehaviorProperty, BindingMode.TwoWay);
				SetPropertyFromDefinition(oldDefinitions, definitions, ColumnDefinitionCollection.HeaderClickModeProperty, HeaderClickModeProperty, BindingMode.TwoWay);
				// Only when the header border thickness is unset locally: the collection's value
				// is used first, then this control's top border turned into a bottom border, then
				// the owner's.
				if(HeaderBorderThicknessProperty.IsUnsetValue(this, true)) {
					if(!ColumnDefinitionCollection.HeaderBorderThicknessProperty.IsUnsetValue(definitions, true)) {
						this.Bind(HeaderBorderThicknessProperty, definitions, ColumnDefinitionCollection.HeaderBorderThicknessProperty);
					}
					else if(BorderThickness.Top > 0) {
						this.Bind(HeaderBorderThicknessProperty, this, "BorderThickness", BindingMode.OneWay, ValueConverterBase<ThicknessToThicknessConverter>.Default, "TopToBottom");
					}
					else if(ColumnsOwner != null)
						this.Bind(HeaderBorderThicknessProperty, ColumnsOwner, "BorderThickness", BindingMode.OneWay, ValueConverterBase<ThicknessToThicknessConverter>.Default, "TopToBottom");
				}
				// Without its own border brush the presenter follows the owner's.
				if(BorderBrush == null && ColumnsOwner != null) {
					this.Bind(Control.BorderBrushProperty, ColumnsOwner, "BorderBrush");
				}
			}
			else if(oldDefinitions != null) {
				ClearValue(ItemsControl.ItemsSourceProperty);
			}
		}

		private void SetPropertyFromDefinition(ColumnDefinitionCollection oldDefinitions,ColumnDefinitionCollection definitions, DependencyProperty definitionProperty, DependencyProperty propertyToSet, BindingMode mode = BindingMode.OneWay) {
			// When the collection has no value, the direction flips: the collection binds to this
			// presenter's property. Before that, a value left over from the old collection is
			// cleared so it does not flow into the new one.
			if(definitionProperty.IsUnsetValue(definitions, true)) {
				if(oldDefinitions != null && !definitionProperty.IsUnsetValue(oldDefinitions, true))
					ClearValue(propertyToSet);
				definitions.Bind(definitionProperty, this, propertyToSet);
			}
			else
				this.Bind(propertyToSet, definitions, definitionProperty, mode);
		}
		#endregion
	}
}
