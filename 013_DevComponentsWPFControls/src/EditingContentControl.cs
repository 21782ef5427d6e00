using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Displays a value that may have editing capabilities.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The <see cref="EditingContentControl"/> inherits from <see cref="ContentControl"/>
    /// and therefore the <see cref="Content"/> property is used to display
    /// a value.
    /// </para>
    /// <para>
    /// By default, this control is not editable. To make the content editable, use the <see cref="BeginEdit(object)"/>
    /// method to begin editing; call the <see cref="EndEdit"/> method to end editing. 
    /// </para>
    /// <para>
    /// Content is displayed in the control using any content template that has been assigned
    /// to the <see cref="ContentControl.ContentTemplate"/> property, or, if no content template has
    /// been set, a value converter through the <see cref="EditorSettings.ToStringValueConverter"/> property
    /// assigned to the <see cref="EditorSettingsProperty"/> attached property. When the control
    /// is in editing mode, content is edited by a string in a <see cref="TextBox"/>, either
    /// inline within the control or in a separate dialog window, depending on the configuration
    /// settings for the control.
    /// </para>
    /// <para>
    /// By default, this control has no availble editing capabilities. The <see cref="EditorSettingsProperty"/>
    /// attached property is used to configure editing features.
    /// </para>
    /// </remarks>
    [DesignTimeVisible(false)]
    public class EditingContentControl : ContentControl
    {
        #region Static Implementation

        #region Events

        /// <summary>
        /// Identifies the <see cref="DialogWindowOpening" /> routed event.
        /// </summary>
        public static readonly RoutedEvent DialogWindowOpeningEvent = EventManager.RegisterRoutedEvent("DialogWindowOpening", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(EditingContentControl));

        #endregion
        #region RequestKeyboardFocusOnEnter

        /// <summary>
        /// Identifies the <see cref="RequestKeyboardFocusOnEnter"/> attached property.
        /// </summary>
        public static readonly DependencyProperty RequestKeyboardFocusOnEnterProperty =
            DependencyProperty.RegisterAttached("RequestKeyboardFocusOnEnter", typeof(bool), typeof(EditingContentControl), new UIPropertyMetadata(false));

        /// <summary>
        /// Gets the value of the <see cref="RequestKeyboardFocusOnEnterProperty"/> attached property
        /// for the specified object.
        /// </summary>
        /// <param name="obj">Object to which the attached property is attached.</param>
        /// <returns>Attached property value.</returns>
        public static bool GetRequestKeyboardFocusOnEnter(DependencyObject obj)
        {
            return (bool)obj.GetValue(EditingContentControl.RequestKeyboardFocusOnEnterProperty);
        }

        /// <summary>
        /// Sets the value of the <see cref="RequestKeyboardFocusOnEnterProperty"/> attached property for
        /// the specified object.
        /// </summary>
        /// <param name="obj">Object to which the attached property is attached.</param>
        /// <param name="value">Attached property value.</param>
        public static void SetRequestKeyboardFocusOnEnter(DependencyObject obj, bool value)
        {
            obj.SetValue(EditingContentControl.RequestKeyboardFocusOnEnterProperty, value);
        }

        #endregion
        #region AlwaysShowTextBox
        /// <summary>
        /// Identifies the <see cref="AlwaysShowTextBox"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AlwaysShowTextBoxProperty =
            DependencyProperty.Register("AlwaysShowTextBox", typeof(bool), typeof(EditingContentControl),
            new UIPropertyMetadata(false));
        #endregion

        #region CommitOnContentChanged
        /// <summary>
        /// Identifies the <see cref="CommitOnContentChanged"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CommitOnContentChangedProperty =
            DependencyProperty.Register("CommitOnContentChanged", typeof(bool), typeof(EditingContentControl),
            new UIPropertyMetadata(false));
        #endregion

        #region CommitOnDropDownClosed
        /// <summary>
        /// Identifies the <see cref="CommitOnDropDownClosed"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CommitOnDropDownClosedProperty =
            DependencyProperty.Register("CommitOnDropDownClosed", typeof(bool), typeof(EditingContentControl),
            new PropertyMetadata(false));

        #endregion

        #region ContentString
        /// <summary>
        /// Identifies the <see cref="ContentString"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ContentStringProperty =
            DependencyProperty.Register("ContentString", typeof(object), typeof(EditingContentControl),
            new FrameworkPropertyMetadata(null, (s, e) => ((EditingContentControl)s).HandleContentStringChanged(e.NewValue)));


        #endregion
        #region DialogWindowType
        /// <summary>
        /// Identifies the <see cref="DialogWindowType"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DialogWindowTypeProperty =
            DependencyProperty.Register("DialogWindowType", typeof(Type), typeof(EditingContentControl),
            new PropertyMetadata(null));


        #endregion

        #region DropDownTemplate
        /// <summary>
        /// Identifies the <see cref="DropDownTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DropDownTemplateProperty =
            DependencyProperty.Register("DropDownTemplate", typeof(ControlTemplate), typeof(EditingContentControl),
            new UIPropertyMetadata(null));
        #endregion

        #region DropDownClosesOnClick
        /// <summary>
        /// Identifies the <see cref="DropDownClosesOnClick"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DropDownClosesOnClickProperty =
            DependencyProperty.Register("DropDownClosesOnClick", typeof(bool), typeof(EditingContentControl),
            new PropertyMetadata(true));
        #endregion

        #region EditingTemplate
        /// <summary>
        /// Identifies the <see cref="EditingTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EditingTemplateProperty =
            DependencyProperty.Register("EditingTemplate", typeof(ControlTemplate), typeof(EditingContentControl),
            new UIPropertyMetadata(null));

        #endregion

        #region EditingBackground
        /// <summary>
        /// Identifies the <see cref="EditingBackground"/> attached property.
        /// </summary>
        public static readonly DependencyProperty EditingBackgroundProperty =
            DependencyProperty.RegisterAttached("EditingBackground", typeof(Brush), typeof(EditingContentControl), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Gets the value of the <see cref="EditingBackgroundProperty"/> attached property
        /// for the specified object.
        /// </summary>
        /// <param name="obj">Object to which the attached property is attached.</param>
        /// <returns>Attached property value.</returns>
        public static Brush GetEditingBackground(DependencyObject obj)
        {
            return (Brush)obj.GetValue(EditingContentControl.EditingBackgroundProperty);
        }

        /// <summary>
        /// Sets the value of the <see cref="EditingBackgroundProperty"/> attached property for
        /// the specified object.
        /// </summary>
        /// <param name="obj">Object to which the attached property is attached.</param>
        /// <param name="value">Attached property value.</param>
        public static void SetEditingBackground(DependencyObject obj, Brush value)
        {
            obj.SetValue(EditingContentControl.EditingBackgroundProperty, value);
        }
        #endregion

        #region EditingBorderBrush

        /// <summary>
        /// Identifies the <see cref="EditingBorderBrushProperty"/> attached property.
        /// </summary>
        public static readonly DependencyProperty EditingBorderBrushProperty =
            DependencyProperty.RegisterAttached("EditingBorderBrush", typeof(Brush), typeof(EditingContentControl), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Gets the value of the <see cref="EditingBorderBrushProperty"/> attached property for the
        /// specified object.
        /// </summary>
        /// <param name="obj">Object to which the attached property is attached.</param>
        /// <returns>Attached property value.</returns>
        public static Brush GetEditingBorderBrush(DependencyObject obj)
        {
            return (Brush)obj.GetValue(EditingContentControl.EditingBorderBrushProperty);
        }

        /// <summary>
        /// Sets the value of the <see cref="EditingBorderBrushProperty"/> attached property for
        /// the specified object.
        /// </summary>
        /// <param name="obj">Object to which the attached property is attached.</param>
        /// <param name="value">Attached property value.</param>
        public static void SetEditingBorderBrush(DependencyObject obj, Brush value)
        {
            obj.SetValue(EditingContentControl.EditingBorderBrushProperty, value);
        }
        #endregion

        #region EditingBorderThickness
        /// <summary>
        /// Identifies the <see cref="EditingBorderThicknessProperty"/> attached property.
        /// </summary>
        public static readonly DependencyProperty EditingBorderThicknessProperty =
            DependencyProperty.RegisterAttached("EditingBorderThickness", typeof(Thickness), typeof(EditingContentControl));

        /// <summary>
        /// Gets the value of the <see cref="EditingBorderThicknessProperty"/> attached property
        /// for the specified object.
        /// </summary>
        /// <param name="obj">Object to which the attached property is attached.</param>
        /// <returns>Attached property value.</returns>
        public static Thickness GetEditingBorderThickness(DependencyObject obj)
        {
            return (Thickness)obj.GetValue(EditingContentControl.EditingBorderThicknessProperty);
        }

        /// <summary>
        /// Sets the value of the <see cref="EditingBorderThicknessProperty"/> attached property for
        /// the specified object.
        /// </summary>
        /// <param name="obj">Object to which the attached property is attached.</param>
        /// <param name="value">Attached property value.</param>
        public static void SetEditingBorderThickness(DependencyObject obj, Thickness value)
        {
            obj.SetValue(EditingContentControl.EditingBorderThicknessProperty, value);
        }
        #endregion

        #region EditorSettings
        /// <summary>
        /// Identifies the <see cref="EditorSettingsProperty"/> attached property.
        /// </summary>
        public static readonly DependencyProperty EditorSettingsProperty =
            DependencyProperty.RegisterAttached("EditorSettings", typeof(EditorSettings), typeof(EditingContentControl),
            new UIPropertyMetadata(null, (s, e) =>
            {
                EditingContentControl editor = s as EditingContentControl;
                if (editor != null)
                    editor.HandleSettingsChanged((EditorSettings)e.NewValue);
            }));

        /// <summary>
        /// Gets the value of the <see cref="EditorSettingsProperty"/> attached property
        /// for the specified object.
        /// </summary>
        /// <param name="obj">Object to which the attached property is attached.</param>
        /// <returns>Attached property value.</returns>
        public static EditorSettings GetEditorSettings(DependencyObject obj)
        {
            return (EditorSettings)obj.GetValue(EditingContentControl.EditorSettingsProperty);
        }

        /// <summary>
        /// Sets the value of the <see cref="EditorSettingsProperty"/> attached property for
        /// the specified object.
        /// </summary>
        /// <param name="obj">Object to which the attached property is attached.</param>
        /// <param name="value">Attached property value.</param>
        public static void SetEditorSettings(DependencyObject obj, EditorSettings value)
        {
            obj.SetValue(EditingContentControl.EditorSettingsProperty, value);
        }
        #endregion

        #region InitialText
        /// <summary>
        /// Identifies the <see cref="InitialText"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty InitialTextProperty =
            DependencyProperty.Register("InitialText", typeof(string), typeof(EditingContentControl),
            new UIPropertyMetadata(null));
        #endregion

        #region IsButtonHighlightedOnMouseOver
        /// <summary>
        /// Identifies the <see cref="IsButtonHighlightedOnMouseOver"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsButtonHighlightedOnMouseOverProperty =
            DependencyProperty.Register("IsButtonHighlightedOnMouseOver", typeof(bool), typeof(EditingContentControl),
            new UIPropertyMetadata(true));
        #endregion

        #region IsDialogWindowOpen
        /// <summary>
        /// Identifies the <see cref="IsDialogWindowOpen" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDialogWindowOpenProperty =
            DependencyProperty.Register("IsDialogWindowOpen", typeof(bool), typeof(EditingContentControl),
            new UIPropertyMetadata(false, (s, e) => ((EditingContentControl)s).HandleIsDialogWindowOpenChanged((bool)e.NewValue)));

        #endregion

        #region IsDropDownOpen
        /// <summary>
        /// Identifies the <see cref="IsDropDownOpen"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDropDownOpenProperty =
            DependencyProperty.Register("IsDropDownOpen", typeof(bool), typeof(EditingContentControl),
            new PropertyMetadata(false, (s, e) => ((EditingContentControl)s).HandleIsDropDownOpenChanged((bool)e.NewValue)));


        #endregion

        #region IsEditing
        /// <summary>
        /// Identifies the <see cref="IsEditingProperty"/> dependency property key.
        /// </summary>
        internal static readonly DependencyPropertyKey IsEditingPropertyKey =
            DependencyProperty.RegisterReadOnly("IsEditing", typeof(bool), typeof(EditingContentControl),
            new UIPropertyMetadata(false, (s, e) => ((EditingContentControl)s).HandleIsEditingChanged((bool)e.NewValue),
                (s, v) => (bool)s.GetValue(IsReadOnlyProperty) ? false : v));

        /// <summary>
        /// Identifies the <see cref="IsEditingProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsEditingProperty =
            IsEditingPropertyKey.DependencyProperty;
        #endregion

        #region IsDirty
        /// <summary>
        /// Identifies the <see cref="IsDirtyProperty" /> dependency property key.
        /// </summary>
        private static readonly DependencyPropertyKey _IsDirtyPropertyKey =
            DependencyProperty.RegisterReadOnly("IsDirty", typeof(bool), typeof(EditingContentControl),
            new UIPropertyMetadata(false, (s, e) => ((EditingContentControl)s).HandleIsDirtyChanged((bool)e.OldValue, (bool)e.NewValue)));

        /// <summary>
        /// Identifies the <see cref="IsDirtyProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDirtyProperty =
            _IsDirtyPropertyKey.DependencyProperty;
        #endregion

        #region IsInCellEditingEnabled
        /// <summary>
        /// Identifies the <see cref="IsInCellEditingEnabled"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsInCellEditingEnabledProperty =
            DependencyProperty.Register("IsInCellEditingEnabled", typeof(bool), typeof(EditingContentControl),
            new PropertyMetadata(true));


        #endregion

        #region IsReadOnly
        /// <summary>
        /// Identifies the <see cref="IsReadOnlyProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(EditingContentControl),
            new FrameworkPropertyMetadata(false, (s, e) => ((EditingContentControl)s).HandleIsReadOnlyChanged((bool)e.NewValue)));

        #endregion


        #region Templates, Styles, and Keys

        /// <summary>
        /// Identifies the key for the default editing template.
        /// </summary>
        public static readonly ComponentResourceKey DefaultEditingTemplateKey =
            new ComponentResourceKey(typeof(EditingContentControl), "DefaultEditingTemplateKey");
        /// <summary>
        /// Identifies the key for a control template variation of the default editing template to include a toggle button.
        /// </summary>
        public static readonly ComponentResourceKey HasToggleButtonControlTemplateKey =
            new ComponentResourceKey(typeof(EditingContentControl), "HasToggleButtonControlTemplateKey");

        /// <summary>
        /// Identifies the resource key for the default <see cref="EnumEditor"/> style.
        /// </summary>
        public static readonly ComponentResourceKey DefaultEnumEditorStyleKey =
            new ComponentResourceKey(typeof(EditingContentControl), "DefaultEnumEditorStyleKey");

        /// <summary>
        /// Identifies the resource key for the default <see cref="BooleanEditor"/> style.
        /// </summary>
        public static readonly ComponentResourceKey DefaultBooleanEditorStyleKey =
            new ComponentResourceKey(typeof(EditingContentControl), "DefaultBooleanEditorStyleKey");

        /// <summary>
        /// Identifies the resource key for the default <see cref="NumericEditor"/> style.
        /// </summary>
        public static readonly ComponentResourceKey DefaultNumericEditorStyleKey =
            new ComponentResourceKey(typeof(EditingContentControl), "DefaultNumericEditorStyleKey");

        /// <summary>
        /// Identifies the resource key for the default <see cref="DateEditor"/> style.
        /// </summary>
        public static readonly ComponentResourceKey DefaultDateEditorStyleKey =
            new ComponentResourceKey(typeof(EditingContentControl), "DefaultDateEditorStyleKey");

        /// <summary>
        /// Identifies the resource key for the default <see cref="TimeOfDayEditor"/> style.
        /// </summary>
        public static readonly ComponentResourceKey DefaultTimeOfDayEditorStyleKey =
            new ComponentResourceKey(typeof(EditingContentControl), "DefaultTimeEditorStyleKey");

        /// <summary>
        /// Identifies the resource key for the default <see cref="DialogWindowEditor"/> style.
        /// </summary>
        public static readonly ComponentResourceKey DefaultDialogWindowEditorStyleKey =
            new ComponentResourceKey(typeof(EditingContentControl), "DefaultDialogWindowEditorStyleKey");

        /// <summary>
        /// Identifies the resource key for the default <see cref="DataFormEditor"/> style.
        /// </summary>
        public static readonly ComponentResourceKey DefaultDataFormEditorStyleKey =
            new ComponentResourceKey(typeof(EditingContentControl), "DefaultDataFormEditorStyleKey");

        /// <summary>
        /// Identifies the resource key for the default <see cref="SelectorEditor"/> style.
        /// </summary>
        public static readonly ComponentResourceKey DefaultSelectorEditorStyleKey =
            new ComponentResourceKey(typeof(EditingContentControl), "DefaultSelectorEditorStyleKey");

        /// <summary>
        /// Identifies the resource key for the default <see cref="CollectionEditor"/> style.
        /// </summary>
        public static readonly ComponentResourceKey DefaultCollectionEditorStyleKey =
            new ComponentResourceKey(typeof(EditingContentControl), "DefaultCollectionEditorStyleKey");

        /// <summary>
        /// Identifies the resource key for the default <see cref="PrimitiveTypeCollectionEditor"/> style.
        /// </summary>
        public static readonly ComponentResourceKey DefaultPrimitiveTypeCollectionEditorStyleKey =
            new ComponentResourceKey(typeof(EditingContentControl), "DefaultPrimitiveTypeCollectionEditorStyleKey");

        /// <summary>
        /// Identifies the resource key for the TextBox style.
        /// </summary>
        public static readonly ComponentResourceKey TextBoxStyleKey =
            new ComponentResourceKey(typeof(EditingContentControl), "TextBoxStyleKey");

        /// <summary>
        /// Identifies the resource key for the DropDown border style.
        /// </summary>
        public static readonly ComponentResourceKey DropDownBorderStyleKey =
            new ComponentResourceKey(typeof(EditingContentControl), "DropDownBorderStyleKey");


        /// <summary>
        /// Identifies the resource key for the editing TextBox selection highlight brush.
        /// </summary>
        public static readonly ComponentResourceKey EditingTextBoxSelectionBrushKey =
            new ComponentResourceKey(typeof(EditingContentControl), "EditingTextBoxSelectionBrushKey");

        /// <summary>
        /// Identifies the resource key for the editing editingTextBoxCaretBrush.
        /// </summary>
        public static readonly ComponentResourceKey EditingTextBoxCaretBrushKey =
            new ComponentResourceKey(typeof(EditingContentControl), "EditingTextBoxCaretBrushKey");

        /// <summary>
        /// Identifies the resource key for the editingBorderBrush.
        /// </summary>
        public static readonly ComponentResourceKey EditingBorderBrushKey =
            new ComponentResourceKey(typeof(EditingContentControl), "EditorEditingBorderBrushKey");

        /// <summary>
        /// Identifies the resource key for the editingBackground.
        /// </summary>
        public static readonly ComponentResourceKey EditingBackgroundKey =
            new ComponentResourceKey(typeof(EditingContentControl), "EditorEditingBackgroundKey");

        /// <summary>
        /// Identifies the resource key for the editingBorderThickness.
        /// </summary>
        public static readonly ComponentResourceKey EditingBorderThicknessKey =
            new ComponentResourceKey(typeof(EditingContentControl), "EditorBorderThicknessKey");

        /// <summary>
        /// Identifies the resource key for the editingForeground.
        /// </summary>
        public static readonly ComponentResourceKey EditingForegroundKey =
            new ComponentResourceKey(typeof(EditingContentControl), "EditingForegroundKey");

        /// <summary>
        /// Identifies the resource key for the toggleButtonGlyphBrush.
        /// </summary>
        public static readonly ComponentResourceKey ToggleButtonGlyphBrushKey =
            new ComponentResourceKey(typeof(EditingContentControl), "ToggleButtonGlyphBrushKey");

        /// <summary>
        /// Identifies the resource key for the button style.
        /// </summary>
        public static readonly ComponentResourceKey ButtonStyleKey =
            new ComponentResourceKey(typeof(EditingContentControl), "ButtonStyleKey");

        /// <summary>
        /// Identifies the resouce key for the selectable item style.
        /// </summary>
        public static readonly ComponentResourceKey SelectableItemStyleKey =
            new ComponentResourceKey(typeof(EditingContentControl), "SelectableItemStyleKey");


        #endregion

        #region Constructors

        static EditingContentControl()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(EditingContentControl), new FrameworkPropertyMetadata(typeof(EditingContentControl)));
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="EditingContentControl"/> class.
        /// </summary>
        public EditingContentControl()
        {
            Loaded += (a, b) =>
            {
                if (this.ValidateOnContentChange)
                    this.Validate();
            };
        }

        #endregion
        #endregion

        private static readonly object _UnknownValue = new object();

        /// <summary>
        /// Gets or sets a value indicating whether the editor should validate the
        /// value's content change. This property is typically set in code by the <see cref="AdvCell.ValidateOnContentChange"/>
        /// property.
        /// </summary>
        public bool ValidateOnContentChange { get; set; }

        internal bool IsDisconnected { get; set; }

        #region Events

        /// <summary>
        /// Occurs after the <see cref="IsEditing"/> property changes.
        /// </summary>
        public event EventHandler IsEditingChanged;

        /// <summary>
        /// Occurs after the <see cref="IsDirty"/> property changes.
        /// </summary>
        public event EventHandler IsDirtyChanged;

        /// <summary>
        /// Occurs after the <see cref="IsDialogWindowOpen"/> property changes.
        /// </summary>
        public event EventHandler IsDialogWindowOpenChanged;

        /// <summary>
        /// Occurs when edits are committed.
        /// </summary>
        public event EventHandler EditCommitted;

        /// <summary>
        /// Occurs when the value has changed by the user using this control, as opposed to
        /// by a programmatic process.
        /// </summary>
        public event EventHandler UserChangedValue;

        /// <summary>
        /// Occurs when the <see cref="DialogWindowOpening" /> event occurs -- just prior to
        /// opening the dialog window. Set the Handled property to True to cancel opening the
        /// dialog window with this event.
        /// </summary>
        public event RoutedEventHandler DialogWindowOpening
        {
            add { AddHandler(DialogWindowOpeningEvent, value); }
            remove { RemoveHandler(DialogWindowOpeningEvent, value); }
        }
        #endregion


        #region Public Properties

        /// <summary>
        /// Gets or sets a value indicating whether the <see cref="TextBox"/> is always shown
        /// for editing. Typically, the time-of-day and enum editors, which are combo boxes
        /// by default, would show the TextBox as a drop down editor when they are in editing
        /// mode. If the <see cref="AlwaysShowTextBox"/> property is true, then the editor will
        /// show the TextBox both when instantiated in editing mode, and also when the drop
        /// down is visible.
        /// </summary>
        public bool AlwaysShowTextBox
        {
            get { return (bool)GetValue(AlwaysShowTextBoxProperty); }
            set { SetCurrentValue(AlwaysShowTextBoxProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the value is committed when content of the
        /// <see cref="Content"/> property changes. For example, if the <see cref="PropertyType"/>
        /// boolean is and the <see cref="EditorSettings"/> <see cref="EditorSettings.Editor"/>
        /// property is <see cref="BooleanEditor" />, then the value will be committed when the
        /// <see cref="Content"/> property is set to true or false by the <see cref="BooleanEditor"/>,
        /// which is set when clicked on a <see cref="CheckBox"/>.
        /// </summary>
        public bool CommitOnContentChanged
        {
            get { return (bool)GetValue(CommitOnContentChangedProperty); }
            set { SetCurrentValue(CommitOnContentChangedProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the value is committed when the editor's
        /// drop down popup window is closed. When false, the editor must be committed explicitly.
        /// </summary>
        public bool CommitOnDropDownClosed
        {
            get { return (bool)GetValue(CommitOnDropDownClosedProperty); }
            set { SetCurrentValue(CommitOnDropDownClosedProperty, value); }
        }

        /// <summary>
        /// Gets value that, when the editor is in editing mode, represents the string editable
        /// by the <see cref="TextBox"/> shown in the editor. Use the <see cref="BeginEdit(object)"/> and
        /// <see cref="Content"/> property to initiate editing programmatically. Typically, the user
        /// of the editor initiates editing by clicking on it, which puts the editor in editing mode.
        /// </summary>
        public object ContentString
        {
            get { return GetValue(ContentStringProperty); }
        }

        /// <summary>
        /// Gets or sets the <see cref="Type" /> of <see cref="Window" /> to open when the
        /// editor <see cref="ControlType"/> is <see cref="AdvEditorControlType.DialogWindow" />.
        /// </summary>
        public Type DialogWindowType
        {
            get { return (Type)GetValue(DialogWindowTypeProperty); }
            set { SetValue(DialogWindowTypeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="ControlTemplate"/> used to define the editing mode drop
        /// down. Only applies when the <see cref="EditorSettings.ControlType"/> property is equal to 
        /// <see cref="AdvEditorControlType.DropDown"/>.
        /// </summary>
        public ControlTemplate DropDownTemplate
        {
            get { return (ControlTemplate)GetValue(DropDownTemplateProperty); }
            set { SetCurrentValue(DropDownTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the drop down closes after content, for
        /// example, a <see cref="NumericEditor"/>, is clicked.
        /// </summary>
        public bool DropDownClosesOnClick
        {
            get { return (bool)GetValue(DropDownClosesOnClickProperty); }
            set { SetCurrentValue(DropDownClosesOnClickProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="ControlTemplate"/> used to define the editing mode.
        /// </summary>
        public ControlTemplate EditingTemplate
        {
            get { return (ControlTemplate)GetValue(EditingTemplateProperty); }
            set { SetCurrentValue(EditingTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="Brush" /> used when this instance is displaying while
        /// in edit mode.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This property can only be set using XAML. If set through XAML with the CLR wrapper
        /// property, the current value will be replaced with the default value when this instance
        /// loads. To override this property's default value in code at run-time, set this
        /// dependency property directly with the DependencyPropety named <see cref="EditingBackgroundProperty"/>
        /// </para>
        /// </remarks>
        public Brush EditingBackground
        {
            get { return (Brush)GetValue(EditingBackgroundProperty); }
            set { SetCurrentValue(EditingBackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="Brush" /> used when this instance is drawing its border
        /// when it is in edit mode.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This property can only be set using XAML. If set through XAML with the CLR wrapper
        /// property, the current value will be replaced with the default value when this instance
        /// loads. To override this property's default value in code at run-time, set this
        /// dependency property directly with the DependencyPropety named <see cref="EditingBorderBrushProperty"/>
        /// </para>
        /// </remarks>
        public Brush EditingBorderBrush
        {
            get { return (Brush)GetValue(EditingBorderBrushProperty); }
            set { SetCurrentValue(EditingBorderBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets a <see cref="Thickness"/> that describes the border thickness used
        /// when the editor is in edit mode.
        /// </summary>
        public Thickness EditingBorderThickness
        {
            get { return (Thickness)GetValue(EditingBorderThicknessProperty); }
            set { SetCurrentValue(EditingBorderThicknessProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="EditorSettings"/> that defines editing features for
        /// the control. This property is typically set in code when the <see cref="AdvCell.EditorSettings"/>
        /// property is set.
        /// </summary>
        public EditorSettings EditorSettings
        {
            get { return (EditorSettings)GetValue(EditorSettingsProperty); }
            set { SetCurrentValue(EditorSettingsProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating specific content to use for the initial edit string
        /// when initiating edit mode through the <see cref="BeginEdit(string)"/> method overload.
        /// </summary>
        public string InitialText
        {
            get { return (string)GetValue(InitialTextProperty); }
            set { SetCurrentValue(InitialTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the button is highlighed when the user
        /// hovers the mouse over it. Applies
        /// only when the editor control type is a drop down or a dialog window.
        /// </summary>
        public bool IsButtonHighlightedOnMouseOver
        {
            get { return (bool)GetValue(IsButtonHighlightedOnMouseOverProperty); }
            set { SetCurrentValue(IsButtonHighlightedOnMouseOverProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="DialogWindowType"/> is opened or closed.
        /// </summary>
        public bool IsDialogWindowOpen
        {
            get { return (bool)GetValue(IsDialogWindowOpenProperty); }
            set { SetCurrentValue(IsDialogWindowOpenProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the editor's drop down is open.
        /// </summary>
        public bool IsDropDownOpen
        {
            get { return (bool)GetValue(IsDropDownOpenProperty); }
            set { SetValue(IsDropDownOpenProperty, value); }
        }

        /// <summary>
        /// Gets value indicating whether the control is in edit mode.
        /// </summary>
        public bool IsEditing
        {
            get { return (bool)GetValue(IsEditingProperty); }
            internal set { SetValue(IsEditingPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the content has been changed, in other
        /// words that the <see cref="ContentString"/> has been changed from its original value.
        /// </summary>
        public bool IsDirty
        {
            get { return (bool)GetValue(IsDirtyProperty); }
            private set { SetValue(_IsDirtyPropertyKey, value); }
        }

        public bool IsInCellEditingEnabled
        {
            get { return (bool)GetValue(IsInCellEditingEnabledProperty); }
            set { SetCurrentValue(IsInCellEditingEnabledProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the value of the control can be edited.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This property can only be set using XAML. If set through XAML with the CLR wrapper
        /// property, the current value will be replaced with the default value when this instance
        /// loads. To override this property's default value in code at run-time, set this
        /// dependency property directly with the DependencyPropety named <see cref="IsReadOnlyProperty"/>
        /// </para>
        /// </remarks>
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }


        #endregion

        #region Overrides

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _ContentPresenter = GetTemplateChild("ContentPresenter") as ContentPresenter;
            if (!_IsTemplateApplied)
            {
                // Deferred at Send priority so attached settings pick up template bindings first.
                // The ContentString binding is only built once, on the first template.
                Dispatcher.BeginInvoke(new Action<EditorSettings>(EnsureInheritedEditorSettingsProperties),
                     DispatcherPriority.Send, EditorSettings);
                SetupContentStringBinding();
            }
            _IsTemplateApplied = true;
            AdvCellControl controlEditor = TemplatedParent as AdvCellControl;
            if (controlEditor != null)
            {
                // Template and format are bound from the parent cell only where nothing more
                // specific is set, so explicit values on this control win.
                if (DependencyExtensions.IsUnsetValue(ContentTemplateProperty, this, true))
                    BindingExtension.Bind(this, ContentTemplateProperty, controlEditor, "ContentTemplate");
                if (DependencyExtensions.IsUnsetValue(ContentStringFormatProperty, this, true))
                    BindingExtension.Bind(this, ContentStringFormatProperty, controlEditor, "ContentStringFormat");
            }
            if (IsEditing)
                FocusHelper.EnsureFocused(this);
        }

        protected override Size MeasureOverride(Size constraint)
        {
            // The template is resolved by hand when the presenter has none yet, so the first
            // measure already uses the selected template.
            if (this._ContentPresenter != null && this._ContentPresenter.ContentTemplate == null)
            {
                var template = this.ContentTemplate ?? (this.ContentTemplateSelector != null
                                                        ? this.ContentTemplateSelector.SelectTemplate(this._ContentPresenter.Content, this._ContentPresenter)
                                                        : null);
                if (template != null)
                    this._ContentPresenter.SetCurrentValue(ContentPresenter.ContentTemplateProperty, template);
            }
            return base.MeasureOverride(constraint);
        }

        /// <summary>
        /// Invoked when the <see cref="P:System.Windows.Controls.ContentControl.ContentStringFormat" /> property changes.
        /// </summary>
        /// <param name="oldContentStringFormat">Old value.</param>
        /// <param name="newContentStringFormat">New value.</param>
        protected override void OnContentStringFormatChanged(string oldContentStringFormat, string newContentStringFormat)
        {
            base.OnContentStringFormatChanged(oldContentStringFormat, newContentStringFormat);
            if (newContentStringFormat == null)
                return;
            EditorSettings settings = this.EditorSettings;
            if (settings != null && string.IsNullOrEmpty(settings.StringFormat))
                settings.StringFormat = newContentStringFormat;
        }

        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);

            // Changes made before the control loads, while it is disconnected, or that leave the
            // value equal are ignored. This keeps binding setup and re-templating from marking the
            // editor dirty.
            if (this.IsDisconnected || !this.IsLoaded || object.Equals(oldContent, newContent))
                return;

            // A false return means the content was just replaced with its converted form. That
            // replacement re-enters OnContentChanged, which then does the dirty check, so this
            // pass stops here.
            if (!this.EnsureContentType(oldContent, newContent))
                return;

            // Dirty means the new content differs from the value currently in the binding source,
            // not from the previous content. Setting back the original value clears the flag.
            this.IsDirty = this.DetermineIsDirty(true, newContent, null);
            if (this.ValidateOnContentChange)
                this.Validate();

            // Commit the pending change if the user doesn't have to deal with this editor
            // (e.g. they used the drop down to select a value, but the CommitOnContentChanged
            // property is false or the drop down is open).
            if (this.ShouldCommitOnContentChanged())
                this.CommitPendingChanges(false);

            // Rase UserChangedValue to enable drop down to close, etc.
            if (!_SuppressUserChangedValue)
                DispatcherExtensions.ScheduleInvoke(Dispatcher, new Action(this.OnUserChangedValue));
        }

        private bool ShouldCommitOnContentChanged()
        {
            if (!this.IsDirty)
                return false;

            // If we're committing on content change, then its time to commit.
            if (this.CommitOnContentChanged)
                return true;

            if (!this.IsEditing)
            {
                AdvCellControl control = this.TemplatedParent as AdvCellControl;
                // Outside edit mode, a change made while the owning table is not active is
                // committed at once, because no later EndEdit is expected to commit it.
                if (control != null && !control.ParentRow.ParentTable.IsActive)
                    return true;
            }
            return false;
        }

        protected override void OnContentTemplateChanged(DataTemplate oldContentTemplate, DataTemplate newContentTemplate)
        {
            base.OnContentTemplateChanged(oldContentTemplate, newContentTemplate);
            // && binds tighter than ||, so this reads as (applied && old == null) || new == null.
            // A null new template rebinds even before the template is applied.
            if (this._IsTemplateApplied && oldContentTemplate == null || newContentTemplate == null)
                SetupContentStringBinding();
        }

        #endregion

        #region Public Methods


        /// <summary>
        /// Begins editing the value of the content.
        /// </summary>
        public void BeginEdit(string initialText)
        {
            // Clearing first means a null argument leaves no InitialText from an earlier call.
            this.ClearValue(InitialTextProperty);
            if (initialText != null)
                InitialText = initialText;
            IsEditing = true;
        }

        /// <summary>
        /// Begins editing, with optional initial value.
        /// </summary>
        /// <param name="initialValue">Initial edit value.</param>
        /// <returns><see langword="True"/> when editing started successfully, otherwise <see langword="false"/>.</returns>
        public bool BeginEdit(object initialValue = null)
        {
            // The IsEditing coercion forces false while IsReadOnly is set, so reading the value
            // back tells whether editing really started.
            IsEditing = true;
            if (!this.IsEditing)
                return false;
            if (initialValue != null)
            {
                // The initial value goes through OnContentChanged like a user change, so it can
                // mark the editor dirty and commit. Focus is dispatched so the template can finish
                // loading, and the caret goes to the end of the text.
                this.Content = initialValue;
                FocusHelper.EnsureFocused(this, true, true);
            }
            return true;
        }

        /// <summary>
        /// Ends editing the Content property by updating the source property with the new
        /// value from the Content property.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Typically clients call this method externally when overlaying the <see cref="EditingContentControl"/> 
        /// on top of a <see cref="ContentControl"/> when it is part of a larger collection enumerated
        /// by some list control. For example, if the <see cref="EditingContentControl"/> is overlaying a
        /// cell in an <see cref="AdvDataGrid"/> in a location that consumes Focus and KeyboardFocus, then the
        /// edit should be ended by calling this method when the overylaying control loses focus and the 
        /// <see cref="IsKeyboardFocusWithin"/> property is false.
        /// </para>
        /// </remarks>
        public void EndEdit(EditEndingAction action)
        {
            if (!this.IsEditing)
                return;

            // Focus is moved off the inner child first, so a binding still waiting for LostFocus
            // reaches Content before IsDirty is read. Focus is not restored because editing is
            // ending.
            this.EnsureLostFocusBindingsUpdateTriggered(false);

            if (IsDirty)
            {
                if (action == EditEndingAction.Commit)
                    CommitPendingChanges(true);
                else
                    ClearPendingChanges();
            }
            IsEditing = false;
        }

        /// <summary>
        /// Pushes the editing <see cref="ContentString"/> value through the <see cref="EditorSettings.ToStringValueConverter"/>
        /// to update the <see cref="ContentControl.Content"/> value, and then updates the underlying
        /// edited property. If <see cref="IsDirty"/> value is <see langword="false"/>,
        /// nothing will happen.
        /// </summary>
        public void CommitPendingChanges()
        {
            this.CommitPendingChanges(true);
        }

        /// <summary>
        /// Clears the pending edit value making <see cref="IsDirty"/> know longer true.
        /// </summary>
        public void ClearPendingChanges()
        {
            // Reloads Content from the source, then rebuilds ContentString from it, so both drop
            // the edit. IsDirty is reset here, since neither reload marks a change when the
            // Content itself did not change.
            BindingExpression sourceBinding = GetBindingExpression(ContentControl.ContentProperty);
            if (sourceBinding != null)
                sourceBinding.UpdateTarget();
            UpdateContentStringFromContent();
            IsDirty = false;
        }

        public void InvalidateContentString()
        {
            UpdateContentStringFromContent();
        }

        /// <summary>
        /// Raises the <see cref="EditCommitted" /> event.
        /// </summary>
        protected virtual void OnEditCommitted()
        {
            if (this.EditCommitted != null)
                this.EditCommitted(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises the <see cref="IsEditingChanged" /> event.
        /// </summary>
        protected virtual void OnIsEditingChanged()
        {
            if (IsEditingChanged != null)
                IsEditingChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises the <see cref="IsDirtyChanged" /> event.
        /// </summary>
        protected virtual void OnIsDirtyChanged()
        {
            if (IsDirtyChanged != null)
                IsDirtyChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises the <see cref="UserChangedValue" /> event.
        /// </summary>
        protected virtual void OnUserChangedValue()
        {
            if (UserChangedValue != null)
                UserChangedValue(this, EventArgs.Empty);
        }


        #endregion

        #region Implementation

        private bool _SuppressUserChangedValue;
        private bool _UpdatingContentStringFromContent;
        private bool _IsTemplateApplied;
        private ContentPresenter _ContentPresenter;

        private void Validate()
        {
            EditorSettings settings = this.EditorSettings;
            if (settings == null || settings.ValidationRules.Count == 0)
                return;
            BindingExpression ex = this.GetBindingExpression(ContentProperty);
            if (ex == null)
                return;
            object value = this.Content;
            bool isValid = true;
            foreach (ValidationRule rule in settings.ValidationRules)
            {
                ValidationResult result = rule.Validate(value, CultureInfo.CurrentUICulture);
                if (!result.IsValid)
                {
                    isValid = false;
                    // Only the first failing rule is reported, and the error goes on the Content
                    // binding so Validation.HasError on this control reflects it.
                    Validation.MarkInvalid(ex, new ValidationError(rule, ex, result.ErrorContent, null));
                    break;
                }
            }
            // Clears only an error this check could have set. A ContentString conversion error
            // stays until the text is fixed.
            if (isValid && Validation.GetHasError(this))
                Validation.ClearInvalid(ex);
        }

        /// <summary>
        /// Commits changes by pushing
        /// the <see cref="ContentString"/> value into the local <see cref="ContentControl.Content"/>
        /// value, and then updates the proposed value of the binding for the <see cref="ContentControl.Content"/>
        /// property by updating the source property.
        /// </summary>
        private void CommitPendingChanges(bool ensureContentStringSource)
        {
            // Read-only editors never write back, even when dirty.
            if (!IsDirty || IsReadOnly)
                return;

            // Ensure converted ContentString is current.
            if (ensureContentStringSource && !this.UpdateContentFromContentString(false))
                return;

            // Don't write to the source if the content has an error.
            if (Validation.GetHasError(this))
                return;

            BindingExpression sourceBinding = GetBindingExpression(ContentControl.ContentProperty);
            if (sourceBinding == null || sourceBinding.Status != BindingStatus.Active)
                return;

            // Confirm changes to the source property.
            sourceBinding.UpdateSource();

            // The dirty flag stays set when the source rejects the value, so a later commit or
            // cancel can still act on it.
            if (sourceBinding.HasError)
                return;

            IsDirty = false;
            OnEditCommitted();
        }


        internal void EnsureFocusInternal()
        {
            // Ensure that the editor has KeyboardFocusWithin so keyboard navigation
            // works. For example, in an adv cell (this is for IsEditing == true only), KeyboardFocusWithin will
            // be only on the adv cell when first selected, and the sub-editor, like
            // a TextBox, is not focused so that tabbing between cells works. IsEditing
            // goes true on the mouse down, but only sets KeyboardFocusWithin,
            // not Focus, because focus will be located on the TextBox this triggers and
            // then we don't get keyboard focus.
            //
            // So, if focus is not within the editor, then focus the logical focus
            // target and wait til later (using dispatch) to focus the actual
            // editor that needs focus. For example, for the AdvDataGrid, we would
            // set focusTarget as the adv cell, and then when its logical focus target,
            // a specific or custom editor, is loaded, it will be focused then.
            FocusHelper.EnsureFocused(this);
        }

        /// <summary>
        /// Pushes the ContentString value through the <see cref="EditorSettings.ToStringValueConverter"/>
        /// and sets the <see cref="ContentControl.Content"/> value.
        /// </summary>
        /// <param name="updateIfErrorState"></param>
        /// <returns>
        /// <see langword="True"/> if the property value was updated without error, otherwise <see langword="false"/>.
        /// </returns>
        internal bool UpdateContentFromContentString(bool updateIfErrorState)
        {
            // Push the target value into the source
            BindingExpression sourceBinding = GetBindingExpression(ContentStringProperty);
            // When the ContentString binding is missing or inactive there is nothing to push, so
            // the call counts as success and callers such as CommitPendingChanges go on to write
            // the source.
            if (sourceBinding == null || sourceBinding.Status != BindingStatus.Active)
                return true;

            // If the content represents the string, no need to update it again.
            if (this.StringMatchesContent(this.ContentString as string, this.Content))
                return !sourceBinding.HasError;

            // Get out early if we're in the middle of typing something and this update will cause an exception
            // (e.g. UIElementEditor when typing a GUID with a hyphen on the end, or MaskedTextBoxEditor when typing e.g. "ABCD" into a decimal mask).
            if (!updateIfErrorState && Validation.GetHasError(this))
                return !sourceBinding.HasError;

            // Force the content to update
            _SuppressUserChangedValue = true;
            try
            {
                sourceBinding.UpdateSource();
            }
            finally
            {
                // Reset in finally so a throwing converter cannot leave user-change events
                // switched off.
                _SuppressUserChangedValue = false;
            }
            return !sourceBinding.HasError;
        }

        // This is to force bindings in the logical child to trigger
        // a LostFocus event if its status is pending. We do this by
        // finding the logical focused element (the TextBox), the binding
        // in the child will put pending changes in the source collection,
        // but might not put in the Content. We want this so we can force
        // the value back into the Content and then update the entire
        // graph as necessary with UI updates to be shown and potentially
        // error packets to get generated.
        //
        // Essentially, when a Binding's RejectsInvalidValues property 
        // is false, its possible to have a property value that doesn't
        // actually validate or represent the actual typed value, and this
        // doesn't actually get into the Content of the EditingContentControl
        // when focus is lost until this method gets invoked.
        private void EnsureLostFocusBindingsUpdateTriggered(bool restoreFocus)
        {
            // Only runs when focus sits on a descendant and not on the control itself; with focus
            // on the control, or outside it, no child binding can still be waiting for LostFocus.
            if (!IsKeyboardFocusWithin || IsKeyboardFocused)
                return;

            // Shift focus to the parent of the focused element until the
            // Focus lands on an element where the parent does not have Focus, but
            // it can take focus.
            UIElement focusedElement = (UIElement)Keyboard.FocusedElement;
            // Walks up the visual tree to the nearest focusable ancestor. Moving focus there
            // raises LostFocus on the focused child, which flushes any binding that updates on
            // LostFocus.
            UIElement successor = VisualTreeHelper.GetParent(focusedElement) as UIElement;
            while (successor != null && !successor.Focusable)
                successor = VisualTreeHelper.GetParent(successor) as UIElement;
            if (successor == null)
                return;

            // If we can't get focus, try waiting for context idle priority, since
            // focus might be in the middle of switching items.
            if (!successor.Focus())
            {
                // Blocks until ContextIdle work has run, then tries once more. A second failure
                // gives up and leaves the pending child binding unflushed.
                DispatcherHelper.WaitForPriority(DispatcherPriority.ContextIdle);
                if (!successor.Focus())
                    return;
            }

            // Move focus back to the original focus target.
            if (restoreFocus)
                focusedElement.Focus();
        }

        private class FocusHelper
        {
            private static FocusHelper _CurrentInstance;
            private bool _MoveTextBoxSelectionToEnd;
            private readonly EditingContentControl _Editor;
            private int _DispatchCount;
            private DispatcherOperation _DispatcherOperation;

            public static void EnsureFocused(EditingContentControl editor, bool dispatch = false, bool moveTextBoxSelectionToEnd = false)
            {
                // Only one FocusHelper is live at a time. A request for the same editor merges the
                // select-to-end flag into the pending request, and a request for another editor
                // aborts the pending dispatch of the old one.
                if (_CurrentInstance == null)
                    _CurrentInstance = new FocusHelper(editor, moveTextBoxSelectionToEnd);
                else if (_CurrentInstance._Editor == editor)
                    _CurrentInstance._MoveTextBoxSelectionToEnd |= moveTextBoxSelectionToEnd;
                else
                {
                    _CurrentInstance.CancelDispatch();
                    _CurrentInstance = new FocusHelper(editor, moveTextBoxSelectionToEnd);
                }
                if (dispatch)
                    _CurrentInstance.DispatchEnsureFocus();
                else
                    _CurrentInstance.EnsureFocus();
            }

            private FocusHelper(EditingContentControl editor, bool moveTextBoxSelectionToEnd)
            {
                _Editor = editor;
                _MoveTextBoxSelectionToEnd = moveTextBoxSelectionToEnd;
            }

            private void EnsureFocus()
            {
                this.CancelDispatch();
                // Focus already on a visual descendant of the editor is left where it is, so a
                // click inside the editor is not undone by moving focus again.
                if (this._Editor.IsKeyboardFocusWithin && (Keyboard.FocusedElement as UIElement).IsVisualDescendentOf(this._Editor, false))
                    return;
                var focusTarget = (UIElement)this._Editor;
                // While the drop-down is open, focus goes into the popup child. The popup lives in
                // its own visual tree, so the editor's IsKeyboardFocusWithin would not show focus
                // inside it.
                if (this._Editor.IsDropDownOpen)
                {
                    var popup = this._Editor.GetFirstDescendent<Popup>();
                    if (popup != null)
                    {
                        if (popup.IsKeyboardFocusWithin)
                            return;
                        focusTarget = popup.Child;
                    }
                }

                // Focus the first visual child that has the RequestKeyboardFocusOnEnter attached property set to true,
                // otherwise focus the focus target itself.
                var visualDescendents = focusTarget.GetVisuals<UIElement>();
                var requestKeyboardFocusChild = visualDescendents.FirstOrDefault(GetRequestKeyboardFocusOnEnter);
                var editorToFocus = requestKeyboardFocusChild ?? focusTarget;
                var focusedVisual = editorToFocus.FocusOn();
                // Nothing could take focus yet, for example because the template has not loaded.
                // The attempt is retried at ContextIdle priority.
                if (focusedVisual == null)
                    DispatchEnsureFocus();
                else
                {
                    if (this._MoveTextBoxSelectionToEnd)
                        this.MoveTextBoxSelectionToEnd(focusedVisual as TextBox);
                }
                // The static instance is released once no retry is pending, so the next request
                // starts fresh with its own dispatch count.
                if (this._DispatcherOperation == null)
                    _CurrentInstance = null;
            }

            private void DispatchEnsureFocus()
            {
                // Allows at most two dispatched retries per instance, plus the first synchronous
                // attempt, so an editor that never becomes focusable cannot requeue forever.
                if (this._DispatchCount > 1 || this._DispatcherOperation != null)
                    return;
                this._DispatchCount++;
                this._DispatcherOperation = this._Editor.Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new Action(this.EnsureFocus));
            }

            private void CancelDispatch()
            {
                if (this._DispatcherOperation != null && this._DispatcherOperation.Status == DispatcherOperationStatus.Pending)
                    this._DispatcherOperation.Abort();
                this._DispatcherOperation = null;
            }

            private void MoveTextBoxSelectionToEnd(TextBox textBox)
            {
                if (textBox == null)
                    return;
                // Placing the caret after the last character keeps typing from replacing the text,
                // for example an initial value passed to BeginEdit.
                textBox.SelectionStart = textBox.Text.Length;
            }
        }

        /// <summary>
        /// Ensures the the <see cref="Content"/> value matches the type specified
        /// in the editor settings. If not, it sets the editor's content to a <see cref="IConvertible"/>
        /// equivalent value (if the passed object is convertible, otherwise does nothing).
        /// </summary>
        /// <param name="previousContent">Represents the previous value.</param>
        /// <param name="proposedContent">The proposed new value.</param>
        /// <returns>
        /// <see langword="True"/> if new value type is assignable to current <see cref="EditorSettings.PropertyType"/> value,
        /// otherwise <see langword="false"/>. Returned value value can be <see langword="True"/> also when the <paramref name="proposedContent"/>
        /// is convertible to <see cref="EditorSettings.PropertyType"/> value (i.e. "5" string when property type is <see cref="int"/>) but
        /// is not automatically converted.
        /// </returns>
        private bool EnsureContentType(object previousContent, object proposedContent)
        {
            if (proposedContent == null)
                return true;
            Type proposedContentType = proposedContent.GetType();
            // A value of the same type as before, or a subtype, is accepted as it is. This also
            // covers reassigning a converted value, which ends the conversion cycle.
            if (previousContent != null && previousContent.GetType().IsAssignableFrom(proposedContentType))
                return true;
            Type type = this.EditorSettings != null ? this.EditorSettings.PropertyType : null;
            if (type == null || type.IsAssignableFrom(proposedContentType))
                return true;
            IConvertible convertible = proposedContent as IConvertible;
            // Values that are not IConvertible, or that fail to convert, are let through unchanged
            // rather than blocking the change. For example, the string "5" with PropertyType int
            // becomes 5.
            if (convertible == null)
                return true;
            try
            {
                // Setting Content here re-enters OnContentChanged with a value of the right type,
                // so the dirty and commit logic runs once, on the converted value.
                this.Content = System.Convert.ChangeType(convertible, type);
                // We convert only first time
                return false;
            }
            catch
            { return true; }
        }

        private object GetContentBindingSourceValue()
        {
            BindingExpression sourceBinding = GetBindingExpression(ContentControl.ContentProperty);
            // _UnknownValue marks "no readable source"; DetermineIsDirty then treats any content
            // change as dirty and any string change as clean.
            if (sourceBinding == null || sourceBinding.DataItem == null || sourceBinding.ParentBinding == null || sourceBinding.ParentBinding.Path == null)
                return _UnknownValue;
            // Reads the source property by its path string directly, so a path with indexers or
            // converters on the binding may not give the bound value.
            object sourceValue = ReflectionExtensions.GetPropertyValue(sourceBinding.DataItem, sourceBinding.ParentBinding.Path.Path);
            if (sourceValue == null)
                return null;
            Type type = this.EditorSettings != null ? this.EditorSettings.PropertyType : null;
            if (type == null || type.IsInstanceOfType(sourceValue))
                return sourceValue;
            if (!(sourceValue is IConvertible))
                // We can't convert sourceValue in any way.
                return sourceValue;
            try
            {
                // The source value is converted to PropertyType so a comparison with content of
                // that type uses equal types, for example a long source against int content.
                return System.Convert.ChangeType(sourceValue, type);
            }
            catch
            { return sourceValue; }
        }

        private bool DetermineIsDirty(bool contentChanging, object newContent, string newContentString)
        {
            object sourceValue = GetContentBindingSourceValue();
            if (sourceValue == _UnknownValue)
                return contentChanging;
            if (!contentChanging)
                return !StringMatchesContent(newContentString, sourceValue);
            return !object.Equals(sourceValue, newContent);
        }

        private bool StringMatchesContent(string str, object content)
        {
            if (string.IsNullOrEmpty(str))
                return content == null;
            EditorSettings settings = this.EditorSettings;
            if (settings == null || settings.ToStringValueConverter == null)
                return true;
            return str == settings.ToStringValueConverter.Convert(content, typeof(string), this, CultureInfo.CurrentUICulture) as string;
        }

        private void UpdateContentStringFromContent()
        {
            BindingExpression contentStringBinding = GetBindingExpression(ContentStringProperty);
            if (contentStringBinding == null || contentStringBinding.Status != BindingStatus.Active)
                return;
            // Guards HandleContentStringChanged, so refreshing the text from Content is not taken
            // for user typing.
            _UpdatingContentStringFromContent = true;
            try
            {
                contentStringBinding.UpdateTarget();
            }
            finally { _UpdatingContentStringFromContent = false; }
        }

        private void SetupContentStringBinding()
        {
            var binding = new Binding("Content") { Source = this };

            // When no ContenTemplate is set, property value will be used to convert to string
            if (ContentTemplate == null)
            {
                EditorSettings settings;
                if ((settings = this.EditorSettings) != null)
                {
                    binding.Converter = settings.ToStringValueConverter;
                    if (binding.Converter != null)
                        binding.ConverterParameter = this;
                }
            }
            if (IsReadOnly)
                binding.Mode = BindingMode.OneWay;
            else
            {
                binding.Mode = BindingMode.TwoWay;
                // Explicit means typed text reaches Content only through
                // UpdateContentFromContentString, so each keystroke can be checked without
                // rewriting the value.
                binding.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                binding.ValidatesOnDataErrors = true;
                binding.ValidatesOnDataErrors = true;
                binding.NotifyOnValidationError = true;
                if (binding.Converter != null)
                    binding.ValidationRules.Add(new ContentStringValidationRule(this));
            }
            SetBinding(ContentStringProperty, binding);
        }

        private void OpenDialogWindow()
        {
            Type windowType = DialogWindowType;
            if (windowType == null)
                return;
            // The window type needs a public parameterless constructor, otherwise nothing opens.
            ConstructorInfo ctor = windowType.GetConstructor(Type.EmptyTypes);
            if (ctor == null)
                return;
            var window = ctor.Invoke(null) as Window;
            if (window == null)
                return;

            VisualStyleManager.SetVisualStyle(window, VisualStyleManager.GetEffectiveVisualStyle(this));
            SetEditorSettings(window, this.EditorSettings);
            DialogWindowEditorSettings settings = this.EditorSettings as DialogWindowEditorSettings;
            var editingValue = this.Content;
            if (settings != null)
            {
                // For a null value with CreateNewIfNull, an instance of PropertyType is built so
                // the dialog has an object to edit. This needs a parameterless constructor.
                if (editingValue == null && settings.CreateNewIfNull && settings.PropertyType != null)
                {
                    ctor = settings.PropertyType.GetConstructor(Type.EmptyTypes);
                    if (ctor != null)
                        editingValue = ctor.Invoke(null);
                }
                if (!string.IsNullOrWhiteSpace(settings.DialogWindowTitle))
                    window.Title = settings.DialogWindowTitle;
                if (settings.DialogWindowStyle != null)
                    window.Style = settings.DialogWindowStyle;
                if (settings.DialogWindowContentTemplate != null)
                    window.ContentTemplate = settings.DialogWindowContentTemplate;
                if (settings.WindowContentBinding != null)
                    window.SetBinding(ContentControl.ContentProperty, settings.WindowContentBinding);
                // Settings sizes apply only where the window's own style or XAML has not set a
                // width or height.
                if (!double.IsNaN(settings.WindowWidth) && DependencyExtensions.IsUnsetValue(FrameworkElement.WidthProperty, window, true))
                    window.Width = settings.WindowWidth;
                if (!double.IsNaN(settings.WindowHeight) && DependencyExtensions.IsUnsetValue(FrameworkElement.HeightProperty, window, true))
                    window.Height = settings.WindowHeight;
                else if (settings.InitialWindowMinSize.Width > 0 || settings.InitialWindowMinSize.Height > 0)
                    WindowBehavior.SetInitialMinSize(window, settings.InitialWindowMinSize);
            }
            // SizeToContent is chosen only for the axes left unsized. For example, a set Width
            // with no Height gives SizeToContent.Height.
            if (DependencyExtensions.IsUnsetValue(Window.SizeToContentProperty, window, BaseValueSource.Default, BaseValueSource.DefaultStyle))
            {
                SizeToContent sizeToContent = SizeToContent.Manual;
                if (DependencyExtensions.IsUnsetValue(FrameworkElement.WidthProperty, window, true))
                    sizeToContent = DependencyExtensions.IsUnsetValue(FrameworkElement.HeightProperty, window, true)
                        ? SizeToContent.WidthAndHeight
                        : SizeToContent.Width;
                else if (DependencyExtensions.IsUnsetValue(FrameworkElement.HeightProperty, window, true))
                    sizeToContent = SizeToContent.Height;
                window.SizeToContent = sizeToContent;
            }

            window.DataContext = DataContext;
            window.Owner = Window.GetWindow(this);
            if (window.WindowStartupLocation == WindowStartupLocation.Manual)
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            if (DependencyExtensions.IsUnsetValue(Window.IconProperty, window, true) && window.Owner != null)
                window.Icon = window.Owner.Icon;
            if (DependencyExtensions.IsUnsetValue(ContentControl.ContentTemplateProperty, window, true))
                window.ContentTemplate = TryFindResource("DialogWindowContentTemplate") as DataTemplate;
            // Remembered so that, after OK, Content is copied back only when this method supplied
            // the window content. A WindowContentBinding is assumed to have written back itself.
            bool contentIsUnset = DependencyExtensions.IsUnsetValue(ContentControl.ContentProperty, window, true);
            if (contentIsUnset)
                window.Content = editingValue;
            window.ShowActivated = true;

            var eventArgs = new RoutedEventArgs(DialogWindowOpeningEvent, window);
            this.RaiseEvent(eventArgs);
            // A handler marking the event Handled cancels the dialog before editing begins, and
            // IsDialogWindowOpen goes back to false so the dialog can be opened again.
            if (eventArgs.Handled)
            {
                this.IsDialogWindowOpen = false;
                return;
            }

            this.IsEditing = true;

            if (settings != null)
                settings.OnDialogWindowPreparedToOpen(window);

            // Will open dialog
            if (window.ShowDialog() ?? false)
            {
                if (contentIsUnset)
                    this.Content = window.Content;
                this.UpdateContentStringFromContent();
            }

            // Reset here because opening is driven by setting IsDialogWindowOpen. The handler does
            // nothing when the value goes back to false.
            this.IsDialogWindowOpen = false;

            if (!this.IsInCellEditingEnabled)
                this.IsEditing = false;
            else
                this.EnsureFocusInternal();
        }

        private void EnsureInheritedEditorSettingsProperties(EditorSettings settings)
        {
            if (settings == null || !_IsTemplateApplied)
                return;

            // The local value is cleared first, so only values set by styles or XAML count as set.
            // The settings then fill the rest as current values, which later style changes do not
            // overwrite.
            this.ClearValue(ContentStringFormatProperty);
            // The flow is two-way. A StringFormat in the settings wins over an unset format,
            // otherwise an inherited ContentStringFormat is copied into the settings.
            if (DependencyExtensions.IsUnsetValue(ContentStringFormatProperty, this, true) && settings.StringFormat != null)
                this.SetCurrentValue(ContentStringFormatProperty, settings.StringFormat);
            else if (this.ContentStringFormat != null)
                settings.StringFormat = ContentStringFormat;


            this.ClearValue(IsInCellEditingEnabledProperty);
            if (DependencyExtensions.IsUnsetValue(IsInCellEditingEnabledProperty, this, true))
                this.SetCurrentValue(IsInCellEditingEnabledProperty, settings.IsInCellEditingEnabled);

            this.ClearValue(IsButtonHighlightedOnMouseOverProperty);
            if (DependencyExtensions.IsUnsetValue(IsButtonHighlightedOnMouseOverProperty, this, true))
                this.SetCurrentValue(IsButtonHighlightedOnMouseOverProperty, settings.IsButtonHighlightedOnMouseOver);

            this.ClearValue(AlwaysShowTextBoxProperty);
            if (DependencyExtensions.IsUnsetValue(AlwaysShowTextBoxProperty, this, true))
                this.SetCurrentValue(AlwaysShowTextBoxProperty, settings.AlwaysShowTextBox);

            this.ClearValue(CommitOnContentChangedProperty);
            if (DependencyExtensions.IsUnsetValue(CommitOnContentChangedProperty, this, true))
                this.SetCurrentValue(CommitOnContentChangedProperty, settings.CommitOnContentChanged);

            // The settings supply the style only when no explicit or implicit style applies.
            this.ClearValue(StyleProperty);
            if (DependencyExtensions.IsUnsetValue(StyleProperty, this, true))
                this.Style = settings.GetEditorStyle(this);
        }

        #region EventHandlers

        private void HandleIsEditingChanged(bool newIsEditing)
        {
            if (newIsEditing)
                this.Dispatcher.BeginInvoke(DispatcherPriority.Render, new Action(this.EnsureFocusInternal));
            else
            {
                if (this.IsDropDownOpen)
                    this.IsDropDownOpen = false;
                // Leaving edit mode resets the text to the current Content, dropping any text that
                // was never committed.
                UpdateContentStringFromContent();
            }
            OnIsEditingChanged();
        }

        private void HandleIsReadOnlyChanged(bool isReadOnly)
        {
            if (!this._IsTemplateApplied)
                return;
            // Going read-only mid-edit cancels the edit. The binding is then rebuilt as OneWay.
            if (isReadOnly && IsEditing)
                EndEdit(EditEndingAction.Cancel);
            SetupContentStringBinding();
        }

        private void HandleIsDirtyChanged(bool oldIsDirty, bool newIsDirty)
        {
            if (oldIsDirty != newIsDirty)
                OnIsDirtyChanged();
        }

        private void HandleSettingsChanged(EditorSettings newSettings)
        {
            if (newSettings == null)
                return;
            // PropertyType is inferred from the current content when the settings leave it unset.
            // Later type checks and conversions depend on it.
            if (newSettings.PropertyType == null && this.Content != null)
                newSettings.PropertyType = this.Content.GetType();
            if (newSettings.StringFormat == null && this.ContentStringFormat != null)
                newSettings.StringFormat = this.ContentStringFormat;
            if (this._IsTemplateApplied)
            {
                this.EnsureInheritedEditorSettingsProperties(newSettings);
                SetupContentStringBinding();
            }
        }

        private void HandleIsDropDownOpenChanged(bool isDropDownOpen)
        {
            if (isDropDownOpen)
            {
                // Before opening, the typed text is pushed into Content so the drop-down shows the
                // value being edited.
                if (this.IsInCellEditingEnabled && this.IsEditing && this.IsDirty)
                {
                    this.UpdateContentFromContentString(false);
                    var binding = this.GetBindingExpression(ContentStringProperty);
                    if (binding != null)
                        binding.UpdateSource();
                }
                IsEditing = true;
                return;
            }
            if (!this.IsInCellEditingEnabled)
                IsEditing = false;
            else
                this.EnsureFocusInternal();
            if (this.CommitOnDropDownClosed && this.IsDirty)
                this.CommitPendingChanges(false);

            // The UpdateContentStringFromContent updates the string that will be used next
            // time the drop down is opened.
            this.Dispatcher.BeginInvoke(new Action(this.UpdateContentStringFromContent), DispatcherPriority.ContextIdle);
        }

        private void HandleIsDialogWindowOpenChanged(bool newIsOpen)
        {
            if (this.IsReadOnly)
                return;
            if (newIsOpen)
                this.OpenDialogWindow();
            if (this.IsDialogWindowOpenChanged != null)
                this.IsDialogWindowOpenChanged(this, EventArgs.Empty);
        }

        private void HandleContentStringChanged(object newContentString)
        {
            // Text changes are ignored during refreshes from Content, before the control loads,
            // while a dialog owns the value, or when in-cell editing is off.
            if (this._UpdatingContentStringFromContent || this.IsDisconnected || !this.IsLoaded ||
                this.IsDialogWindowOpen || !this.IsInCellEditingEnabled)
                return;
            string stringValue = newContentString as string;
            // Values that are not strings, such as content shown through a template, never mark
            // the editor dirty.
            if (stringValue == null && newContentString != null)
                return;
            this.IsDirty = this.DetermineIsDirty(false, null, stringValue);
            // NOTE: In a grid using this control, (or if ValidateOnContentChange or something similar is true) this validates on every keystroke
            if (this.CommitOnContentChanged || Validation.GetHasError(this))
                this.UpdateContentFromContentString(true);
            DispatcherExtensions.ScheduleInvoke(this.Dispatcher, new Action(this.OnUserChangedValue));
        }

        #endregion

        #region ContentString Validation
        private class ContentStringValidationRule : ValidationRule
        {
            private readonly EditingContentControl _Editor;

            public ContentStringValidationRule(EditingContentControl editor)
            {
                // RawProposedValue runs before conversion, so the rule sees the raw typed string
                // and reports conversion failures itself.
                this.ValidationStep = ValidationStep.RawProposedValue;
                this._Editor = editor;
            }

            public override ValidationResult Validate(object value, CultureInfo cultureInfo)
            {
                if (this._Editor.EditorSettings == null)
                    return ValidationResult.ValidResult;
                string str = value as string;
                if (str == null)
                    return ValidationResult.ValidResult;

                // First validate the value against any mask
                ValidationResult result = this.ValidateMask(str, cultureInfo);

                // If the mask passes validation, then validage the conversion
                if (result.IsValid)
                    result = this.ValidateConversion(str, cultureInfo);

                return result;
            }

            private ValidationResult ValidateConversion(string value, CultureInfo cultureInfo)
            {
                var settings = this._Editor.EditorSettings;
                if (settings.PropertyType == null)
                    return ValidationResult.ValidResult;
                object convertedValue;
                try
                {
                    convertedValue = settings.ToStringValueConverter.ConvertBack(value, settings.PropertyType, this._Editor, cultureInfo);
                }
                catch (Exception ex)
                {
                    // In case invalid value was typed and it can't convert
                    return new ValidationResult(false, ex.Message);
                }
                // A null result counts as valid. A value of another type is rejected, naming the
                // typed text, or "(Empty)" when the text is empty.
                if (convertedValue == null || settings.PropertyType.IsInstanceOfType(convertedValue))
                    return ValidationResult.ValidResult;
                if (string.IsNullOrEmpty(value))
                    value = "(Empty)";
                string errorMessage = string.Format("{0} is not a valid value.", value);
                return new ValidationResult(false, errorMessage);
            }

            private ValidationResult ValidateMask(string value, CultureInfo cultureInfo)
            {
                EditorSettings settings = this._Editor.EditorSettings;
                if (string.IsNullOrEmpty(settings.Mask))
                    return ValidationResult.ValidResult;

                var provider = new System.ComponentModel.MaskedTextProvider(settings.Mask, cultureInfo);
                provider.Set(value);
                // The text has to fill every required mask position. Partial input fails before
                // conversion is tried.
                if (provider.MaskCompleted)
                    return ValidationResult.ValidResult;

                return new ValidationResult(false, "Value is not complete.");
            }
        }

        #endregion
        #endregion
    }

}
