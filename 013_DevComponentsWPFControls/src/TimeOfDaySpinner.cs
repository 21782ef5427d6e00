/*
 * A WPF spinner lets the user edit a time of day as separate Hours, Minutes, Seconds and AmPm
 * fields, which are kept in step with a single Value that holds either a DateTime or a TimeSpan.
 * Writing Value splits it into the fields through HandleValueChanged. Writing Hours, Minutes or
 * Seconds rebuilds Value through UpdateValue, so the two directions feed each other until a write
 * no longer changes anything. The template is searched for text boxes named Hours, Minutes,
 * Seconds and AmPm and for UpButton and DownButton repeat buttons, and keyboard focus decides
 * which field the arrow keys and buttons step. Typed text is checked in HandleTextChanged before
 * it is pushed to its binding source, and rejected edits are rolled back from that binding.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

namespace DevComponents.WPF.Controls
{
  /// <summary>
  /// Represents the time of day.
  /// </summary>
  [DesignTimeVisible(true)]
  public class TimeOfDaySpinner : Control
  {
    /// <summary>
    /// Bubbling routed event that OnValueChanged raises after HandleValueChanged has copied a new
    /// Value into Hours, Minutes and Seconds, so handlers see components that already match the new
    /// Value.
    /// </summary>
    public static readonly RoutedEvent ValueChangedEvent;
    /// <summary>
    /// Identifies the <see cref="P:DevComponents.WPF.Controls.TimeOfDaySpinner.AmPm" /> dependency property.
    /// </summary>
    public static readonly DependencyProperty AmPmProperty;
    /// <summary>
    /// Identifies the <see cref="P:DevComponents.WPF.Controls.TimeOfDaySpinner.ButtonVisibility" /> dependency property.
    /// </summary>
    public static readonly DependencyProperty ButtonVisibilityProperty;
    /// <summary>
    /// Identifies the <see cref="P:DevComponents.WPF.Controls.TimeOfDaySpinner.Hours" /> dependency property.
    /// </summary>
    public static readonly DependencyProperty HoursProperty;
    /// <summary>
    /// Identifies the <see cref="P:DevComponents.WPF.Controls.TimeOfDaySpinner.IsReadOnly" /> dependency property.
    /// </summary>
    public static readonly DependencyProperty IsReadOnlyProperty;
    /// <summary>
    /// Identifies the <see cref="P:DevComponents.WPF.Controls.TimeOfDaySpinner.Is24Hour" /> dependency property.
    /// </summary>
    [Browsable(true), Category("Behavior"), Description("Specifies whether the value is in 24 hour format.")]
    public static readonly DependencyProperty Is24HourProperty;
    /// <summary>
    /// Identifies the <see cref="P:DevComponents.WPF.Controls.TimeOfDaySpinner.Minutes" /> dependency property.
    /// </summary>
    public static readonly DependencyProperty MinutesProperty;
    /// <summary>
    /// Identifies the <see cref="P:DevComponents.WPF.Controls.TimeOfDaySpinner.RepeatButtonStyle" /> dependency property.
    /// </summary>
    public static readonly DependencyProperty RepeatButtonStyleProperty;
    /// <summary>
    /// Identifies the <see cref="P:DevComponents.WPF.Controls.TimeOfDaySpinner.Seconds" /> dependency property.
    /// </summary>
    public static readonly DependencyProperty SecondsProperty;
    /// <summary>
    /// Identifies the <see cref="P:DevComponents.WPF.Controls.TimeOfDaySpinner.ShowSeconds" /> dependency property.
    /// </summary>
    public static readonly DependencyProperty ShowSecondsProperty;
    /// <summary>
    /// Identifies the <see cref="P:DevComponents.WPF.Controls.TimeOfDaySpinner.Value" /> dependency property.
    /// </summary>
    public static readonly DependencyProperty ValueProperty;

    /// <summary>
    /// Occurs when the <see cref="P:DevComponents.WPF.Controls.TimeOfDaySpinner.Value" /> property is change.
    /// </summary>
    public event RoutedEventHandler ValueChanged
    {
      add
      {
        this.AddHandler(TimeOfDaySpinner.ValueChangedEvent, value);
      }
      remove
      {
        this.RemoveHandler(TimeOfDaySpinner.ValueChangedEvent, value);
      }
    }

    /// <summary>
    /// Gets or sets the string which indicates AM or PM.
    /// </summary>
    [Browsable(true), Category("Time"), Description("The string which indicates AM or PM.")]
    public string AmPm
    {
      get
      {
        return (string) this.GetValue(TimeOfDaySpinner.AmPmProperty);
      }
      set
      {
        // SetCurrentValue changes the effective value without removing a binding or a local value
        // set on the property, so consumers keep their bindings when the control writes here. Most
        // setters in this class follow the same pattern.
        this.SetCurrentValue(TimeOfDaySpinner.AmPmProperty, value);
      }
    }

    /// <summary>
    /// Gets or sets a value that specifies whether the up/down spinner buttons are visibile.
    /// </summary>
    public Visibility ButtonVisibility
    {
      get
      {
        return (Visibility) this.GetValue(TimeOfDaySpinner.ButtonVisibilityProperty);
      }
      set
      {
        this.SetCurrentValue(TimeOfDaySpinner.ButtonVisibilityProperty, value);
      }
    }

    /// <summary>
    /// Gets or sets the hours component of the time.
    /// </summary>
    [Browsable(true), Category("Time"), Description("The hours component of the time.")]
    public int Hours
    {
      get
      {
        return (int) this.GetValue(TimeOfDaySpinner.HoursProperty);
      }
      set
      {
        // The value passes through the coercion registered in the static constructor, so an
        // out-of-range number is clamped rather than rejected; for example, 30 becomes 12 in
        // 12-hour mode.
        this.SetCurrentValue(TimeOfDaySpinner.HoursProperty, value);
      }
    }

    /// <summary>
    /// Gets or sets the read only value that does not allow user to edit spinner value.
    /// </summary>
    [Browsable(true), Category("Behavior"), Description("Determines whether the user can edit values directly with keyboard or if the only way to edit value is with spinner.")]
    public bool IsReadOnly
    {
      get
      {
        return (bool) this.GetValue(TimeOfDaySpinner.IsReadOnlyProperty);
      }
      set
      {
        this.SetCurrentValue(TimeOfDaySpinner.IsReadOnlyProperty, value);
      }
    }

    /// <summary>
    /// Gets or sets whether the time is 24 hour format.
    /// </summary>
    public bool Is24Hour
    {
      get
      {
        return (bool) this.GetValue(TimeOfDaySpinner.Is24HourProperty);
      }
      set
      {
        this.SetCurrentValue(TimeOfDaySpinner.Is24HourProperty, value);
      }
    }

    /// <summary>
    /// Gets or sets the minutes component of the time.
    /// </summary>
    [Browsable(true), Category("Time"), Description("The minutes component of the time.")]
    public int Minutes
    {
      get
      {
        return (int) this.GetValue(TimeOfDaySpinner.MinutesProperty);
      }
      set
      {
        this.SetCurrentValue(TimeOfDaySpinner.MinutesProperty, value);
      }
    }

    /// <summary>
    /// Gets or sets the style which is applied to the spinner buttons.
    /// </summary>
    [Browsable(true), Category("General"), Description("A Style which is applied to the spinner buttons.")]
    public Style RepeatButtonStyle
    {
      get
      {
        return (Style) this.GetValue(TimeOfDaySpinner.RepeatButtonStyleProperty);
      }
      set
      {
        this.SetCurrentValue(TimeOfDaySpinner.RepeatButtonStyleProperty, value);
      }
    }

    /// <summary>
    /// Gets or sets the seconds component of the time.
    /// </summary>
    [Browsable(true), Category("Time"), Description("The seconds component of the time.")]
    public int Seconds
    {
      get
      {
        return (int) this.GetValue(TimeOfDaySpinner.SecondsProperty);
      }
      set
      {
        this.SetCurrentValue(TimeOfDaySpinner.SecondsProperty, value);
      }
    }

    /// <summary>
    /// Gets or sets whether the seconds are show.
    /// </summary>
    public bool ShowSeconds
    {
      get
      {
        return (bool) this.GetValue(TimeOfDaySpinner.ShowSecondsProperty);
      }
      set
      {
        // Unlike the other setters, this one uses SetValue, which replaces any binding on
        // ShowSeconds with a local value.
        this.SetValue(TimeOfDaySpinner.ShowSecondsProperty, value);
      }
    }

    /// <summary>
    /// Gets or sets the currently selected time.
    /// </summary>
    [Browsable(true), Category("Time"), Description("The currently selected time.")]
    public object Value
    {
      get
      {
        return this.GetValue(TimeOfDaySpinner.ValueProperty);
      }
      set
      {
        // Only DateTime and TimeSpan are understood. HandleValueChanged reads null or any other
        // object as midnight, and UpdateValue keeps a TimeSpan as a TimeSpan but writes a DateTime
        // otherwise.
        this.SetCurrentValue(TimeOfDaySpinner.ValueProperty, value);
      }
    }

    static TimeOfDaySpinner()
    {
      TimeOfDaySpinner.ValueChangedEvent = EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble, typeof (RoutedEventHandler), typeof (TimeOfDaySpinner));
      // The AM designator is read from CurrentUICulture once, when the type is initialised, and
      // becomes the default AmPm for every instance.
      TimeOfDaySpinner.AmPmProperty = DependencyProperty.Register("AmPm", typeof (string), typeof (TimeOfDaySpinner), new UIPropertyMetadata(CultureInfo.CurrentUICulture.DateTimeFormat.AMDesignator));
      TimeOfDaySpinner.ButtonVisibilityProperty = DependencyProperty.Register("ButtonVisibility", typeof (Visibility), typeof (TimeOfDaySpinner), new PropertyMetadata(Visibility.Visible));
      // Clamps Hours to 0..23 in 24-hour mode and to 0..12 otherwise, reading Is24Hour at the
      // moment Hours is coerced. For example, -3 becomes 0, and 17 becomes 12 when Is24Hour is
      // false.
      CoerceValueCallback valueCallback = (DependencyObject s, object v) =>
        {
          int hours = (int) v;
          if (hours < 0)
            return 0;
          if ((bool) s.GetValue(TimeOfDaySpinner.Is24HourProperty))
          {
            if (hours > 23)
              return 23;
          }
          else if (hours > 12)
            return 12;
          return hours;
        };
      TimeOfDaySpinner.HoursProperty = DependencyProperty.Register("Hours", typeof (int), typeof (TimeOfDaySpinner), new UIPropertyMetadata(0, null, valueCallback));
      TimeOfDaySpinner.IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof (bool), typeof (TimeOfDaySpinner), new UIPropertyMetadata(false));
      TimeOfDaySpinner.Is24HourProperty = DependencyProperty.Register("Is24Hour", typeof (bool), typeof (TimeOfDaySpinner), new UIPropertyMetadata(false));
      TimeOfDaySpinner.MinutesProperty = DependencyProperty.Register("Minutes", typeof (int), typeof (TimeOfDaySpinner), new UIPropertyMetadata(0));
      TimeOfDaySpinner.RepeatButtonStyleProperty = DependencyProperty.Register("RepeatButtonStyle", typeof (Style), typeof (TimeOfDaySpinner), new UIPropertyMetadata((PropertyChangedCallback) null));
      TimeOfDaySpinner.SecondsProperty = DependencyProperty.Register("Seconds", typeof (int), typeof (TimeOfDaySpinner), new UIPropertyMetadata(0));
      TimeOfDaySpinner.ShowSecondsProperty = DependencyProperty.Register("ShowSeconds", typeof (bool), typeof (TimeOfDaySpinner), new PropertyMetadata(true));
      // Sends every Value change to HandleValueChanged on the instance whose Value changed.
      PropertyChangedCallback propertyChangedCallback = (DependencyObject s, DependencyPropertyChangedEventArgs e) => ((TimeOfDaySpinner) s).HandleValueChanged(e.OldValue, e.NewValue);
      TimeOfDaySpinner.ValueProperty = DependencyProperty.Register("Value", typeof (object), typeof (TimeOfDaySpinner), new UIPropertyMetadata(null, propertyChangedCallback));
      // Points the default style key at this type, so the control picks up the style and template
      // defined for it in its theme.
      FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof (TimeOfDaySpinner), new FrameworkPropertyMetadata(typeof (TimeOfDaySpinner)));
    }

    /// <summary>
    /// Keeps Value and the components in step: a Value change is split into components, and a
    /// change to Hours, Minutes or Seconds rebuilds Value. AmPm is not in that list, so changing
    /// AmPm alone leaves Value as it was until one of the three numbers changes.
    /// </summary>
    protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
    {
      base.OnPropertyChanged(e);
      if (e.Property == TimeOfDaySpinner.ValueProperty)
      {
        this.HandleValueChanged(e.OldValue, e.NewValue);
      }
      else
      {
        if (e.Property != TimeOfDaySpinner.MinutesProperty && e.Property != TimeOfDaySpinner.HoursProperty && e.Property != TimeOfDaySpinner.SecondsProperty)
          return;
        // UpdateValue writes Value, which comes back through here and rewrites the components. A
        // write that leaves an int property unchanged raises no change notification, and that is
        // what ends the round trip.
        this.UpdateValue();
      }
    }

    /// <summary>
    /// Called when the template is being applied to the control.
    /// </summary>
    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();
      // Both buttons are optional template parts; a template without them simply gets no button
      // stepping.
      RepeatButton upButton = this.GetTemplateChild("UpButton") as RepeatButton;
      RepeatButton downButton = this.GetTemplateChild("DownButton") as RepeatButton;
      if (upButton != null)
      {
        // Each button steps whichever field currently has keyboard focus, as found by
        // GetFocusedProperty, rather than a field tied to that button.
        upButton.Command = new RelayCommand(new Action<object>(this.IncrementFocused), new Predicate<object>(this.CanIncrementFocused), null);
        // The second press of a fast double-click is routed to HandleButtonDoubleClick, which runs
        // the step command itself, so quick clicking still steps once per press.
        upButton.PreviewMouseDoubleClick += new MouseButtonEventHandler(TimeOfDaySpinner.HandleButtonDoubleClick);
      }
      if (downButton != null)
      {
        downButton.Command = new RelayCommand(new Action<object>(this.DecrementFocused), new Predicate<object>(this.CanDecrementFocused), null);
        downButton.PreviewMouseDoubleClick += new MouseButtonEventHandler(TimeOfDaySpinner.HandleButtonDoubleClick);
      }
      // TextChanged bubbles up from the template's text boxes, so this one handler on the control
      // checks every field and tells them apart by the source box's Name.
      this.AddHandler(TextBoxBase.TextChangedEvent, new TextChangedEventHandler(this.HandleTextChanged));
      // Handling the preview event lets the arrow and Tab keys be taken before the focused TextBox
      // acts on them.
      this.AddHandler(UIElement.PreviewKeyDownEvent, new KeyEventHandler(this.HandlePreviewKeyDown));
      // After loading, Hours and Seconds get the measured width of Minutes so the numeric fields
      // line up at one fixed width. If Minutes has not been measured yet (ActualWidth 0), its
      // current Width is copied as it is.
      this.Loaded += (s, e) =>
      {
        FrameworkElement minutesElement = this.GetTemplateChild("Minutes") as FrameworkElement;
        if (minutesElement != null && minutesElement.ActualWidth > 0.0)
          minutesElement.Width = minutesElement.ActualWidth;
        FrameworkElement secondsElement = this.GetTemplateChild("Seconds") as FrameworkElement;
        if (secondsElement != null)
          secondsElement.Width = minutesElement.Width;
        FrameworkElement hoursElement = this.GetTemplateChild("Hours") as FrameworkElement;
        if (hoursElement != null)
          hoursElement.Width = minutesElement.Width;
      };
    }

    /// <summary>
    /// Up and Down step the focused field just as the buttons do. Tab moves focus to the next
    /// element and Shift+Tab to the previous one, starting from the element that received the key;
    /// Tab with any other modifiers is left unhandled.
    /// </summary>
    private void HandlePreviewKeyDown(object sender, KeyEventArgs e)
    {
      FrameworkElement originalSource = e.OriginalSource as FrameworkElement;
      if (e.Key == Key.Up)
      {
        this.IncrementFocused(null);
        e.Handled = true;
      }
      else if (e.Key == Key.Down)
      {
        this.DecrementFocused(null);
        e.Handled = true;
      }
      else if (e.Key == Key.Tab)
      {
        if (Keyboard.Modifiers == ModifierKeys.None)
        {
          originalSource.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
          e.Handled = true;
        }
        else if (Keyboard.Modifiers == ModifierKeys.Shift)
        {
          originalSource.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
          e.Handled = true;
        }
      }
      if (e.Handled)
        return;
      // Keys not consumed above are passed to the base class's OnKeyDown, not to the override in
      // this class.
      base.OnKeyDown(e);
    }

    /// <summary>
    /// Left and Right move focus to the previous or next element from the one that received the
    /// key, which lets the user walk across the fields. The key is marked handled only when that
    /// source is a FrameworkElement.
    /// </summary>
    protected override void OnKeyDown(KeyEventArgs e)
    {
      if (e.Key == Key.Left)
      {
        FrameworkElement originalSource = e.OriginalSource as FrameworkElement;
        if (originalSource != null)
        {
          e.Handled = true;
          originalSource.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
        }
      }
      else if (e.Key == Key.Right)
      {
        FrameworkElement originalSource = e.OriginalSource as FrameworkElement;
        if (originalSource != null)
        {
          e.Handled = true;
          originalSource.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }
      }
      if (e.Handled)
        return;
      base.OnKeyDown(e);
    }

    /// <summary>
    /// Gets a value indicating whether the control handles scrolling.
    /// </summary>
    /// <remarks>
    /// This value indicates whether the ScrollViewer will provide content scrolling.
    /// </remarks>
    protected override bool HandlesScrolling
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Called when the value changes.
    /// </summary>
    protected virtual void OnValueChanged()
    {
      // The event is raised with this control as its source and bubbles to ancestors through
      // ValueChangedEvent.
      RoutedEventArgs e = new RoutedEventArgs(TimeOfDaySpinner.ValueChangedEvent, this);
      this.RaiseEvent(e);
    }

    /// <summary>
    /// Checks each user edit in a field's TextBox and then accepts it, rolls it back or trims it.
    /// Afterwards it pushes the box's text to the binding source.
    /// </summary>
    private void HandleTextChanged(object sender, TextChangedEventArgs e)
    {
      TextBox textBox = e.OriginalSource as TextBox;
      if (textBox == null)
        return;
      // Only edits reported with a Create or Merge undo action are checked. Any other kind of text
      // change returns here without updating the binding source.
      if (e.UndoAction != UndoAction.Create && e.UndoAction != UndoAction.Merge)
        return;
      string text = textBox.Text;
      // An emptied box is restored from its binding instead of being accepted, so a field is not
      // left blank.
      if (string.IsNullOrEmpty(text))
      {
        this.UndoTextBoxChange(textBox, false);
        return;
      }
      if (textBox.Name != null)
      {
        switch (textBox.Name)
        {
          case "Hours":
            // IsNumber and ToNumber are extension methods. Any text that IsNumber rejects is
            // rolled back to the bound value.
            if (!text.IsNumber(true, null))
            {
              this.UndoTextBoxChange(textBox, false);
              break;
            }
            // More than two characters are cut to the first two rather than rolled back. For
            // example, typing 3 after 12 gives 123, which becomes 12 with the caret at the end.
            if (text.Length > 2)
            {
              this.UndoTextBoxChange(textBox, true);
              break;
            }
            int typedHours = text.ToNumber<int>(null);
            // The upper limit follows the mode: 23 in 24-hour mode and 12 otherwise. An over-limit
            // value, such as 13 in 12-hour mode, is rolled back.
            if (this.Is24Hour)
            {
              if (typedHours > 23)
              {
                this.UndoTextBoxChange(textBox, false);
                break;
              }
              break;
            }
            if (typedHours > 12)
            {
              this.UndoTextBoxChange(textBox, false);
              break;
            }
            break;
          case "Minutes":
            if (!text.IsNumber(true, null))
            {
              this.UndoTextBoxChange(textBox, false);
              break;
            }
            if (text.Length > 2)
            {
              this.UndoTextBoxChange(textBox, true);
              break;
            }
            int typedMinutes = text.ToNumber<int>(null);
            // Minutes above 59, such as 75, are rolled back to the bound value.
            if (typedMinutes > 59)
              this.UndoTextBoxChange(textBox, false);
            break;
          case "Seconds":
            if (!text.IsNumber(true, null))
            {
              this.UndoTextBoxChange(textBox, false);
              break;
            }
            if (text.Length > 2)
            {
              this.UndoTextBoxChange(textBox, true);
              break;
            }
            int typedSeconds = text.ToNumber<int>(null);
            // Seconds above 59 are rolled back in the same way as minutes.
            if (typedSeconds > 59)
            {
              this.UndoTextBoxChange(textBox, false);
              break;
            }
            break;
          case "AmPm":
            // AM/PM input is compared upper-cased in CurrentUICulture, so typing pm matches the PM
            // designator and is rewritten in the culture's own casing.
            string typedUpper = text.ToUpper(CultureInfo.CurrentUICulture);
            string amUpper = CultureInfo.CurrentUICulture.DateTimeFormat.AMDesignator.ToUpper(CultureInfo.CurrentUICulture);
            string pmUpper = CultureInfo.CurrentUICulture.DateTimeFormat.PMDesignator.ToUpper(CultureInfo.CurrentUICulture);
            if (typedUpper == amUpper)
            {
              textBox.Text = CultureInfo.CurrentUICulture.DateTimeFormat.AMDesignator;
              break;
            }
            if (typedUpper == pmUpper)
            {
              textBox.Text = CultureInfo.CurrentUICulture.DateTimeFormat.PMDesignator;
              break;
            }
            // Text that is not part of either designator is rolled back. A partial entry, such as
            // the first letter, is kept for now.
            if (!amUpper.Contains(typedUpper) && !pmUpper.Contains(typedUpper))
            {
              this.UndoTextBoxChange(textBox, false);
              break;
            }
            // A single character is completed to the full designator it begins only when the two
            // designators start with different letters; for example, P becomes PM with the caret
            // placed at the end. When both share a first letter, nothing is completed, because one
            // letter cannot choose between them.
            if (text.Length == 1 && !amUpper.StartsWith(pmUpper.Substring(0, 1)))
            {
              if (amUpper.StartsWith(typedUpper))
                textBox.Text = CultureInfo.CurrentUICulture.DateTimeFormat.AMDesignator;
              else if (pmUpper.StartsWith(typedUpper))
                textBox.Text = CultureInfo.CurrentUICulture.DateTimeFormat.PMDesignator;
              textBox.SelectionStart = textBox.Text.Length;
              textBox.SelectionLength = 0;
              break;
            }
            break;
        }
      }
      // Every path that reaches this point, including a trim, pushes the box's current text into
      // the bound property, so accepted digits take effect while the user types.
      BindingExpression bindingExpression = textBox.GetBindingExpression(TextBox.TextProperty);
      if (bindingExpression == null)
        return;
      bindingExpression.UpdateSource();
    }

    /// <summary>
    /// Rolls back an edit. With trim set, it keeps the first two characters and places the caret
    /// after them. Otherwise it re-reads the text from the binding source, discarding what was
    /// typed, and selects all of it so the next keystroke replaces it; this path expects the box's
    /// Text to be bound.
    /// </summary>
    private void UndoTextBoxChange(TextBox textBox, bool trim)
    {
      if (trim)
      {
        textBox.Text = textBox.Text.Substring(0, 2);
        textBox.SelectionStart = 2;
        textBox.SelectionLength = 0;
      }
      else
      {
        textBox.GetBindingExpression(TextBox.TextProperty).UpdateTarget();
        textBox.SelectAll();
      }
    }

    private void HandleValueChanged(object oldValue, object newValue)
    {
      TimeSpan timeSpan;
      // A DateTime contributes only its time of day, so its date is ignored here. Anything else,
      // including null, is treated as 00:00:00.
      if (newValue is DateTime)
        timeSpan = ((DateTime) newValue).TimeOfDay;
      else if (newValue is TimeSpan)
        timeSpan = (TimeSpan) newValue;
      else
        timeSpan = new TimeSpan(0, 0, 0);
      // In 12-hour mode, hours 13 to 23 fold down by twelve, so 15:30 shows as 3. Hour 0 stays 0
      // and hour 12 stays 12. AmPm is set to PM for the folded hours and to AM otherwise.
      if (!this.Is24Hour)
        this.AmPm = timeSpan.Hours > 12 ? CultureInfo.CurrentUICulture.DateTimeFormat.PMDesignator : CultureInfo.CurrentUICulture.DateTimeFormat.AMDesignator;
      // Hours is written before Minutes and Seconds, and each write re-enters OnPropertyChanged
      // and UpdateValue. Value is therefore briefly rebuilt from a mix of new and old components
      // until the last write settles it.
      if (this.Is24Hour || timeSpan.Hours <= 12)
        this.Hours = timeSpan.Hours;
      else
        this.Hours = timeSpan.Hours - 12;
      this.Minutes = timeSpan.Minutes;
      this.Seconds = timeSpan.Seconds;
      // The event is raised only after all components are written, so handlers see the completed
      // split.
      this.OnValueChanged();
    }

    /// <summary>
    /// Rebuilds Value from the components. In 12-hour mode with the PM designator, 12 is added, so
    /// Hours 3 with PM gives 15. If any part then falls outside 0..23 for hours or 0..59 for
    /// minutes and seconds, Value is left untouched.
    /// </summary>
    private void UpdateValue()
    {
      int hours = this.Hours;
      int minutes = this.Minutes;
      int seconds = this.Seconds;
      if (!this.Is24Hour && this.AmPm == CultureInfo.CurrentUICulture.DateTimeFormat.PMDesignator)
        hours += 12;
      if (hours < 0 || hours >= 24)
        return;
      if (minutes < 0 || minutes >= 60)
        return;
      if (seconds < 0 || seconds >= 60)
        return;
      object currentValue = this.Value;
      // The kind of the current Value is kept. A TimeSpan stays a TimeSpan and a DateTime keeps
      // its date, while null or any other object becomes a DateTime on today's date taken from
      // DateTime.Now.
      if (currentValue is TimeSpan)
      {
        this.Value = new TimeSpan(hours, minutes, seconds);
      }
      else
      {
        DateTime dateTime = currentValue is DateTime ? (DateTime) currentValue : DateTime.Now;
        this.Value = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, hours, minutes, seconds);
      }
    }

    /// <summary>
    /// Steps the focused field up, wrapping around without carrying. Hours goes from 23 to 0 in
    /// 24-hour mode and from 12 to 0 otherwise. Minutes and Seconds go from 59 to 0 without
    /// touching Hours, and AmPm flips between the two designators.
    /// </summary>
    private void IncrementFocused(object param = null)
    {
      DependencyProperty focusedProperty = this.GetFocusedProperty();
      if (focusedProperty == TimeOfDaySpinner.HoursProperty)
      {
        if (this.Is24Hour)
          this.Hours = this.Hours < 23 ? this.Hours + 1 : 0;
        else
          this.Hours = this.Hours < 12 ? this.Hours + 1 : 0;
      }
      else if (focusedProperty == TimeOfDaySpinner.MinutesProperty)
        this.Minutes = this.Minutes < 59 ? this.Minutes + 1 : 0;
      else if (focusedProperty == TimeOfDaySpinner.SecondsProperty)
        this.Seconds = this.Seconds < 59 ? this.Seconds + 1 : 0;
      else if (focusedProperty == TimeOfDaySpinner.AmPmProperty)
        this.AmPm = !(this.AmPm == CultureInfo.CurrentUICulture.DateTimeFormat.PMDesignator) ? CultureInfo.CurrentUICulture.DateTimeFormat.PMDesignator : CultureInfo.CurrentUICulture.DateTimeFormat.AMDesignator;
      // Selecting the whole text lets the next keystroke replace the field's contents rather than
      // add to them.
      TextBox focusedElement = Keyboard.FocusedElement as TextBox;
      if (focusedElement == null)
        return;
      focusedElement.SelectAll();
    }

    /// <summary>
    /// Mirrors IncrementFocused. Hours goes from 0 to 23 in 24-hour mode or to 12 otherwise,
    /// Minutes and Seconds go from 0 to 59, and AmPm flips between the designators.
    /// </summary>
    private void DecrementFocused(object param = null)
    {
      DependencyProperty focusedProperty = this.GetFocusedProperty();
      if (focusedProperty == TimeOfDaySpinner.HoursProperty)
      {
        if (this.Is24Hour)
          this.Hours = this.Hours > 0 ? this.Hours - 1 : 23;
        else
          this.Hours = this.Hours > 0 ? this.Hours - 1 : 12;
      }
      if (focusedProperty == TimeOfDaySpinner.MinutesProperty)
        this.Minutes = this.Minutes > 0 ? this.Minutes - 1 : 59;
      if (focusedProperty == TimeOfDaySpinner.SecondsProperty)
        this.Seconds = this.Seconds > 0 ? this.Seconds - 1 : 59;
      else if (focusedProperty == TimeOfDaySpinner.AmPmProperty)
        this.AmPm = !(this.AmPm == CultureInfo.CurrentUICulture.DateTimeFormat.PMDesignator) ? CultureInfo.CurrentUICulture.DateTimeFormat.PMDesignator : CultureInfo.CurrentUICulture.DateTimeFormat.AMDesignator;
      TextBox focusedElement = Keyboard.FocusedElement as TextBox;
      if (focusedElement == null)
        return;
      focusedElement.SelectAll();
    }

    /// <summary>
    /// Stepping is always allowed, because wrap-around keeps every field in range instead.
    /// </summary>
    private bool CanIncrementFocused(object param)
    {
      return true;
    }

    private bool CanDecrementFocused(object param)
    {
      return true;
    }

    /// <summary>
    /// Runs on the second press of a double-click. It marks the event handled, shows the button's
    /// MouseDown visual state and executes the button's command directly, so that press still
    /// counts as a step.
    /// </summary>
    private static void HandleButtonDoubleClick(object sender, MouseButtonEventArgs e)
    {
      e.Handled = true;
      RepeatButton repeatButton = (RepeatButton) sender;
      VisualStateManager.GoToState(repeatButton, "MouseDown", true);
      ICommand command = repeatButton.Command;
      if (!command.CanExecute(repeatButton.CommandParameter))
        return;
      command.Execute(repeatButton.CommandParameter);
    }

    /// <summary>
    /// Maps the keyboard-focused element to the property it edits by its Name, which must be
    /// exactly Hours, Minutes, Seconds or AmPm. Focus anywhere else gives null, and the step
    /// methods then change nothing.
    /// </summary>
    private DependencyProperty GetFocusedProperty()
    {
      FrameworkElement focusedElement = Keyboard.FocusedElement as FrameworkElement;
      if (focusedElement != null && focusedElement.Name != null)
      {
        switch (focusedElement.Name)
        {
          case "Hours":
            return TimeOfDaySpinner.HoursProperty;
          case "Minutes":
            return TimeOfDaySpinner.MinutesProperty;
          case "Seconds":
            return TimeOfDaySpinner.SecondsProperty;
          case "AmPm":
            return TimeOfDaySpinner.AmPmProperty;
        }
      }
      return null;
    }
  }
}
