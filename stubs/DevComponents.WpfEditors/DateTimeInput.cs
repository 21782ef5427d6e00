// Stand-in for the DevComponents WPF editors (DevComponents.WpfEditors): a date input built on
// DatePicker. Value follows the picked date and the other way round; LockUpdateChanged is raised
// when LockUpdateChecked changes.
using System;
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WpfEditors
{
    public class DateTimeInput : DatePicker
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(nameof(Value), typeof(DateTime?), typeof(DateTimeInput),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    (d, e) => ((DateTimeInput)d).SetCurrentValue(SelectedDateProperty, (DateTime?)e.NewValue)));

        public static readonly DependencyProperty LockUpdateCheckedProperty =
            DependencyProperty.Register(nameof(LockUpdateChecked), typeof(bool), typeof(DateTimeInput),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    (d, e) => ((DateTimeInput)d).RaiseEvent(new RoutedEventArgs(LockUpdateChangedEvent))));

        public static readonly RoutedEvent LockUpdateChangedEvent =
            EventManager.RegisterRoutedEvent(nameof(LockUpdateChanged), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DateTimeInput));

        public event RoutedEventHandler LockUpdateChanged
        {
            add { AddHandler(LockUpdateChangedEvent, value); }
            remove { RemoveHandler(LockUpdateChangedEvent, value); }
        }

        public DateTime? Value
        {
            get { return (DateTime?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public bool LockUpdateChecked
        {
            get { return (bool)GetValue(LockUpdateCheckedProperty); }
            set { SetValue(LockUpdateCheckedProperty, value); }
        }

        protected override void OnSelectedDateChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectedDateChanged(e);
            if (!Equals(Value, SelectedDate))
                SetCurrentValue(ValueProperty, SelectedDate);
        }
    }
}
