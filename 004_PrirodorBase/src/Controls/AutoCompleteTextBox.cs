/*
 * A WPF selector that pairs a text box with a popup list of suggestions taken from ItemsSource.
 * Key releases and clicks in the text box restart a 500 ms one-shot timer. When it fires,
 * HandleFindDelayed runs a quiet task worker that keeps items whose text starts with the typed
 * text, then adds items that merely contain it. On finish, the result goes into
 * FilteredItemsSource and the popup opens if the result is non-empty. Arrow and page keys move the
 * list selection with wrap-around. Return or a click copies the chosen item into the text box,
 * sets SelectedItem, closes the popup and raises AutoCompleted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Prirodor.Base.Model;
using Common;
using Common.Res;
using Common.WPF;
using DevComponents.WPF.Controls;
using CommonResources = Common.Res.CommonResources;

namespace Prirodor.Base.Controls
{
    [TemplatePart(Name = "PART_ListBox", Type = typeof(ListBox))]
    [TemplatePart(Name = "PART_TextBox", Type = typeof(AdvTextBox))]
    [TemplatePart(Name = "PART_Popup", Type = typeof(Popup))]
	public class AutoCompleteTextBox : Selector
	{

		#region fields
		public static readonly DependencyProperty WatermarkProperty = DependencyProperty.Register("Watermark", typeof(object), typeof(AutoCompleteTextBox));
		/// <summary>
		/// Binds two-way by default, so a binding on Text follows what is typed in the inner text
		/// box.
		/// </summary>
		public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(AutoCompleteTextBox), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault | FrameworkPropertyMetadataOptions.Journal));
        public static readonly DependencyProperty StayFocusedProperty = DependencyProperty.Register("StayFocused", typeof(bool), typeof(AutoCompleteTextBox), new FrameworkPropertyMetadata(false));
        public static readonly DependencyProperty FilteredItemsSourceProperty = DependencyProperty.Register("FilteredItemsSource", typeof(IEnumerable), typeof(AutoCompleteTextBox));
		/// <summary>
		/// Governs both the prefix and substring matching and the check that skips refiltering the
		/// same text; case-insensitive ordinal by default.
		/// </summary>
		public static readonly DependencyProperty StringComparisonProperty = DependencyProperty.Register("StringComparison", typeof(StringComparison), typeof(AutoCompleteTextBox), new PropertyMetadata(StringComparison.OrdinalIgnoreCase));
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(AutoCompleteTextBox), new PropertyMetadata(false));
        public static readonly DependencyProperty ShowOnGotFocusProperty = DependencyProperty.Register("ShowOnGotFocus", typeof(bool), typeof(AutoCompleteTextBox), new PropertyMetadata(false));
        public static readonly DependencyProperty CompleteEnabledProperty = DependencyProperty.Register("CompleteEnabled", typeof(bool), typeof(AutoCompleteTextBox), new PropertyMetadata(true));
        public static readonly RoutedEvent AutoCompletedEvent = EventManager.RegisterRoutedEvent("AutoCompleted", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AutoCompleteTextBox));

        private ListBox _listBox;
        private AdvTextBox _textBox;
        private Popup _popup;
        /// <summary>
        /// Text of the last filter that opened the list. A search for equal text reuses
        /// FilteredItemsSource instead of refiltering. It starts empty and ClosePopup sets it to
        /// null.
        /// </summary>
        private string _lastText;
        /// <summary>
        /// Debounce timer. System.Timers.Timer raises Elapsed on a pool thread, so the handler
        /// marshals to the dispatcher.
        /// </summary>
        private System.Timers.Timer _timer;
        private readonly ITaskWorkerFactory _twFactory;
		#endregion
		#region public properties

		public object Watermark
		{
			get {
				return GetValue(WatermarkProperty);
			} 
			set {
				SetValue(WatermarkProperty, value);
			}
		}

		public string Text
		{
			get {
				return (string)GetValue(TextProperty);
			}
			set {
				SetValue(TextProperty, value);
			}
		}

        public bool StayFocused
        {
            get
            {
                return (bool)GetValue(StayFocusedProperty);
            }
            set
            {
                SetValue(StayFocusedProperty, value);
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return (bool)GetValue(IsReadOnlyProperty);
            }
            set
            {
                SetValue(IsReadOnlyProperty, value);
            }
        }

        public bool ShowOnGotFocus
        {
            get
            {
                return (bool)GetValue(ShowOnGotFocusProperty);
            }
            set
            {
                SetValue(ShowOnGotFocusProperty, value);
            }
        }
        
        public IEnumerable FilteredItemsSource
		{
			get {
				return GetValue(FilteredItemsSourceProperty) as IEnumerable;
			} 
			// A null value clears the local value instead of storing null, so the property falls
			// back to its default or a style value.
			set {
                if (value == null)
                {
                    ClearValue(FilteredItemsSourceProperty);
                }
                else
                {
                    SetValue(FilteredItemsSourceProperty, value);
                }
			}
		}

		public StringComparison StringComparison
		{
			get {
				return (StringComparison)GetValue(StringComparisonProperty);
			} 
			set {
				SetValue(StringComparisonProperty, value);
			}
		}

        public bool CompleteEnabled
        {
            get
            {
                return (bool)GetValue(CompleteEnabledProperty);
            }
            set
            {
                SetValue(CompleteEnabledProperty, value);
            }
        }

        public event RoutedEventHandler AutoCompleted
        {
            add
            {
                this.AddHandler(AutoCompletedEvent, value);
            }
            remove
            {
                this.RemoveHandler(AutoCompletedEvent, value);
            }
        }

        #endregion
        #region constructors

        static AutoCompleteTextBox()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(AutoCompleteTextBox), new FrameworkPropertyMetadata(typeof(AutoCompleteTextBox)));
        }

        public AutoCompleteTextBox():base()
        {
            _lastText=string.Empty;
            // Resolved once at construction, so the factory must be registered before any instance
            // is created.
            _twFactory = Locator.Instance.GetInstance<ITaskWorkerFactory>();
            Init();
        }
        #endregion

        /// <summary>
        /// Input handlers use _popup, _textBox and _listBox without null checks, so they rely on
        /// this having run with a template that supplies all three parts. In design mode nothing is
        /// wired.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (WpfHelper.IsInDesignMode(this))
            {
                return;
            }
            _popup = GetTemplateChild("PART_Popup") as Popup;
			_textBox = GetTemplateChild("PART_TextBox") as AdvTextBox;
            _textBox.ContextMenuOpening += new ContextMenuEventHandler(txtMenuOpening);
            _textBox.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(_textBox_PreviewMouseLeftButtonUp);
            _textBox.GotFocus += _textBox_GotFocus;
            var member = ReflectionHelper.GetPropertyName(() => Text);
            Binding textBinding = new Binding(member);
            textBinding.Source = this;
            textBinding.Mode = BindingMode.TwoWay;
            textBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            // PropertyChanged updates Text on every keystroke, which HandleFindDelayed reads when
            // it filters.
            _textBox.SetBinding(TextBox.TextProperty, textBinding);
            _listBox = GetTemplateChild("PART_ListBox") as ListBox;
            _listBox.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(suggestionSelected);

            // A template from the control's own resources is used only when no ItemTemplate was
            // set from outside.
            var template = this.Resources["AltoCompleteItemTemplate"] as DataTemplate;
            if (ItemTemplate == null)
            {
                ItemTemplate = template;
            }
		}
        
        public void FocusInside()
        {
            _textBox.Focus();
        }

        void Init()
        {
			this.Background = Brushes.White;
			this.BorderThickness = new Thickness(1);
			this.HorizontalAlignment = HorizontalAlignment.Stretch;
			// The control itself takes no focus, so keyboard focus lands in the inner text box
			// while the Preview handlers on this control still see its keys.
			this.Focusable = false;

            PreviewKeyDown +=new KeyEventHandler(hook_PreviewKeyDown);
            PreviewKeyUp += new KeyEventHandler(hook_PreviewKeyUp);
            PreviewMouseDown += new MouseButtonEventHandler(hook_PreviewMouseDown);
            IsVisibleChanged += (o, d) =>
            {
                if (!IsVisible && _popup != null && _popup.IsOpen)
                {
                    ClosePopup(false);
                }
            };
            // One-shot with AutoReset off, so one burst of typing gives one search 500 ms after
            // the last restart.
            _timer = new Timer();
            _timer.AutoReset = false;
            _timer.Elapsed += _timer_Elapsed;
            _timer.Interval = 500;

            // With ShowOnGotFocus, FilteredItemsSource starts as the whole ItemsSource. Because
            // _lastText starts empty, the first search with empty text returns that list
            // unfiltered.
            Loaded += (o, d) =>
                {
                    if (ShowOnGotFocus)
                    {
                        FilteredItemsSource = ItemsSource;
                    }
                };
            Unloaded += (o, d) => { };
		}


        void _textBox_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            HandleShow();
        }

        void _textBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Opens the full list on focus only when nothing is typed and the popup is closed.
            if (ShowOnGotFocus && !IsExpanded() && string.IsNullOrEmpty(Text))
            {
                HandleShow();
            }
        }

        void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            WpfHelper.InvokeIfRequired(Dispatcher, () =>
            {
                HandleFindDelayed();
            });
        }

        void hook_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A click in the text area while the list is open closes the list and keeps focus in
            // the text box; clicks on the list itself are left to suggestionSelected.
            if (IsExpanded() && _textBox.IsMouseOver && !_listBox.IsMouseOver)
            {
                ClosePopup(true);
            }
        }

		void hook_PreviewKeyDown(object sender, KeyEventArgs e)
		{
            // With completion disabled, every key passes through untouched.
            if (!CompleteEnabled)
            {
                return;
            }
			if (IsExpanded()) 
            {
				if (e.Key == Key.Up)
                {
                    // From the first item, or with no selection (-1), Up wraps to the last item.
                    if (_listBox.SelectedIndex > 0)
                    {
                        _listBox.SelectedIndex--;
                    }
                    else 
                    {
                        _listBox.SelectedIndex = _listBox.Items.Count - 1;
                    }
                    _listBox.ScrollIntoView(_listBox.SelectedItem);
					e.Handled = true;
				}
				else if (e.Key == Key.Down)
                {
                    // From the last item Down wraps to 0. With no selection (-1) it steps to 0.
                    if (_listBox.SelectedIndex + 1 == _listBox.Items.Count)
                    {
                        _listBox.SelectedIndex = 0;
                    }
                    else
                    {
                        _listBox.SelectedIndex++;
                    }
                    _listBox.ScrollIntoView(_listBox.SelectedItem);
					e.Handled = true;
				}
				else if (e.Key == Key.Return)
                {
					ItemSelected();
					e.Handled = true;
				}
                else if (e.Key == Key.Escape)
                {
                    ClosePopup(StayFocused);
                    e.Handled = true;
                }
                else if (e.Key == Key.Next)
                {
                    var current = _listBox.SelectedIndex;
                    var last = _listBox.Items.Count - 1;
                    // Page Down jumps 13 items. For example, with 30 items, index 10 goes to 23,
                    // 20 clamps to 29, and 29 wraps to 0.
                    if (current == last)
                    {
                        _listBox.SelectedIndex = 0;
                    }
                    else if (current + 13 <= last)
                    {
                        _listBox.SelectedIndex = current + 13;
                    }
                    else
                    {
                        _listBox.SelectedIndex = last;
                    }
                    _listBox.ScrollIntoView(_listBox.SelectedItem);
                    e.Handled = true;
                }
                else if (e.Key == Key.Prior)
                {
                    var current = _listBox.SelectedIndex;
                    var last = _listBox.Items.Count - 1;
                    // Page Up mirrors Page Down. Index 20 goes to 7, 5 clamps to 0, and 0 wraps to
                    // the last item.
                    if (current == 0)
                    {
                        _listBox.SelectedIndex = last;
                    }
                    else if (current - 13 >= 0)
                    {
                        _listBox.SelectedIndex = current - 13;
                    }
                    else
                    {
                        _listBox.SelectedIndex = 0;
                    }
                    _listBox.ScrollIntoView(_listBox.SelectedItem);
                    e.Handled = true;
                }
                else if (e.Key == Key.Home)
                {
                    _listBox.SelectedIndex = 0;
                    _listBox.ScrollIntoView(_listBox.SelectedItem);
                    e.Handled = true;
                }
                else if (e.Key == Key.End)
                {
                    _listBox.SelectedIndex = _listBox.Items.Count - 1;
                    _listBox.ScrollIntoView(_listBox.SelectedItem);
                    e.Handled = true;
                }
			}
			// When the list is closed, Down or Ctrl+Space searches at once, with no timer delay.
			if (!IsExpanded() && !e.Handled)
            {
                if (e.Key == Key.Down)
                {
                    HandleFindDelayed();
                    e.Handled = true;
                }
                if (e.Key == Key.Space && Keyboard.Modifiers == ModifierKeys.Control)
                {
                    HandleFindDelayed();
                    e.Handled = true;
                }
            }
		}

		void hook_PreviewKeyUp(object sender, KeyEventArgs e)
		{
            if (!CompleteEnabled)
            {
                return;
            }
            // Return and Escape close the list on release. After Return has already chosen an item
            // on key down, this closes it again without moving focus.
            if (e.Key.In(Key.Return, Key.Return, Key.Escape))
            {
                ClosePopup(false);
                return;
            }
            // Navigation keys are skipped so moving through the list does not restart a search;
            // any other key restarts the debounce.
            if (!e.Key.In(Key.Down, Key.Up, Key.Home, Key.End, Key.Prior, Key.Next))
            {
                HandleShow();
            }
        }
        void suggestionSelected(object sender, MouseButtonEventArgs e)
		{
			ItemSelected();
            e.Handled = true;// the event bubbles up into the textbox and sends focus into it otherwise
		}
        void ItemSelected()
        {
            if (_listBox.SelectedItem == null)
            {
                return;
            }
            var target = _listBox.SelectedItem;
            ItemSelected(target);
        }
        void ItemSelected(object target)
        {
            // Writing the inner text box updates Text through the binding made in OnApplyTemplate;
            // a null target leaves it empty.
            _textBox.Text = target?.ToString() ?? string.Empty;
            SelectedItem = target;            
            ClosePopup(this.StayFocused);
            RaiseAutoCompleteEvent();
        }
        //this method enables the textbox to handle the Popup menu
        void txtMenuOpening(object sender, System.Windows.Controls.ContextMenuEventArgs e)
        {
            ClosePopup(false);
        }

        /// <summary>
        /// While the list is open, each change refilters immediately. Otherwise Stop then Start
        /// restarts the full 500 ms wait.
        /// </summary>
        void HandleShow()
        {
            if (!CompleteEnabled)
            {
                return;
            }
            if (IsExpanded())
            {
                HandleFindDelayed();
                return;
            }
            if (_timer.Enabled)
            {
                _timer.Stop();
            }
            _timer.Start();
        }

        void HandleFindDelayed()
        {
            if (!CompleteEnabled)
            {
                return;
            }
            // Searches only while the inner text box has focus, so a timer that fires after focus
            // has left opens nothing.
            if (!_textBox.IsFocused)
            {
                return;
            }
            if (IsContextMenuOpen())
            {
                return;
            }
            // Values are copied into locals so the work lambda reads no dependency properties,
            // which WPF allows only on the owning thread.
            var items = ItemsSource;
            var text = Text ?? string.Empty;
            var comparison = StringComparison;
            var lastText = _lastText;
            var lastResult = FilteredItemsSource;
            _twFactory.Create<IEnumerable>(CommonResources.Title_AutoComplete, TaskWorkerAction.None)
                .SetQuiet()
                .DoWork((w, p) =>
                   {
                            // Same text as the last shown search returns the previous list
                            // unchanged.
                            if (string.Equals(text, lastText, comparison))
                            {
                                return lastResult;
                            }
                            var res = new List<object>();
                            // The first pass keeps prefix matches and the second appends other
                            // substring matches, so prefix hits come first. For example, with text
                            // "ab", items "abc", "xab" and "b" give "abc", "xab". Empty text
                            // matches every non-null item in the first pass.
                            foreach (var item in items)
                            {
                                if (item != null && item.ToString().StartsWith(text, comparison))
                                {
                                    res.Add(item);
                                }
                            }
                            foreach (var item in items)
                            {
                                if (item != null && !res.Contains(item) && item.ToString().IndexOf(text, comparison) >= 0)
                                {
                                    res.Add(item);
                                }
                            }
                            return res;
                        })
                .OnFinish(args =>
                    {
                            if (IsContextMenuOpen())
                            {
                                return;
                            }
                            // A single result equal to the typed text means the entry is already
                            // complete. Then the list stays as it is and _lastText is not updated.
                            if (args.Result != null && CollectionsHelper.Count(args.Result) == 1)
                            {
                                if (string.Equals(args.Result.GetObjectAt(0)?.ToString(), text, comparison))
                                {
                                    return;
                                }
                            }
                            FilteredItemsSource = args.Result;
                            _lastText = text;
                            // The list is shown only when there is something to pick, and it
                            // starts with no selection so Up or Down begins from an edge.
                            _popup.IsOpen = CollectionsHelper.HasItems(args.Result);
                            _listBox.SelectedIndex = -1;
                            FocusTextBox();
                        })
                .Run();
        }

        void ClosePopup(bool focus)
        {
            // Clearing the cached text makes the next search refilter even for unchanged text.
            _lastText = null;
            WpfHelper.InvokeIfRequired(Dispatcher, () =>
            {
                // A pending search is stopped so it cannot reopen the list just closed.
                if (_timer.Enabled)
                {
                    _timer.Stop();
                }
                _popup.IsOpen = false;
                if (focus)
                {
                    FocusTextBox();
                }
            });
        }

        bool IsExpanded()
        {
            var res = false;
            WpfHelper.InvokeIfRequired(Dispatcher, () =>
            {
                // Popup state is read through the dispatcher so the timer path can ask it too.
                res = _popup.IsOpen;
            });
            return res;
        }

        bool IsContextMenuOpen()
        {
            return _textBox.ContextMenu != null && _textBox.ContextMenu.IsOpen;
        }

        void FocusTextBox()
        {
            if (!_textBox.IsFocused)
            {
                _textBox.Focus();
                // Caret goes to the end so typing continues after the completed text.
                _textBox.CaretIndex = _textBox.Text.Length;
            }
        }

        void RaiseAutoCompleteEvent()
        {
            WpfHelper.InvokeIfRequired(Dispatcher, () =>
            {
                RoutedEventArgs newEventArgs = new RoutedEventArgs(AutoCompletedEvent);
                RaiseEvent(newEventArgs);
            });
        }
    }
}
