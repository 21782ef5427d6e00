using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;

namespace Common.WPF
{
    /// <summary>
    /// How two rectangles relate: equal, the first inside the second (Contained), the second
    /// inside the first (Containing), or none of these (Different).
    /// </summary>
    public enum Equality
    {
        Equal,
        Contained,
        Containing,
        Different
    }

    /// <summary>
    /// Helpers for WPF: dispatching, bindings, commands, the visual tree, windows and screens.
    /// </summary>
    public static class WpfHelper
    {
        /// <summary>
        /// Converts colours to and from their text form, e.g. "#FF0000FF".
        /// </summary>
        public static readonly ColorConverter ColorConverter = new ColorConverter();

        /// <summary>
        /// Tells whether the code runs inside a designer.
        /// </summary>
        public static bool DesignMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return DesignerProperties.GetIsInDesignMode(new DependencyObject()); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsInDesignMode(this DependencyObject element)
        {
            return DesignerProperties.GetIsInDesignMode(element);
        }

        /// <summary>
        /// Runs the action now when called on the dispatcher's thread, otherwise on that thread
        /// (waiting for it) with the given priority.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InvokeIfRequired(this Dispatcher dispatcher, Action action, DispatcherPriority priority = DispatcherPriority.Normal)
        {
            if (dispatcher == null)
                throw new ArgumentNullException(nameof(dispatcher));
            if (action == null)
                throw new ArgumentNullException(nameof(action));

            if (dispatcher.CheckAccess())
                action();
            else
                dispatcher.Invoke(action, priority);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InvokeIfRequired<T>(this Dispatcher dispatcher, Action<T> action, T argument, DispatcherPriority priority = DispatcherPriority.Normal)
        {
            if (action == null)
                throw new ArgumentNullException(nameof(action));

            InvokeIfRequired(dispatcher, () => action(argument), priority);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InvokeIfRequired(this DispatcherObject element, Action action, DispatcherPriority priority = DispatcherPriority.Normal)
        {
            if (element == null)
                throw new ArgumentNullException(nameof(element));

            InvokeIfRequired(element.Dispatcher, action, priority);
        }

        /// <summary>
        /// Lets the dispatcher process its queue down to the given priority before going on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DoEvents(DispatcherPriority priority = DispatcherPriority.Background)
        {
            var frame = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke(priority, new Action(() => frame.Continue = false));
            Dispatcher.PushFrame(frame);
        }

        /// <summary>
        /// Binds the target's property to the path on the source; without a source the binding
        /// reads the target's data context.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BindingExpressionBase SetupBinding(this DependencyObject target, DependencyProperty property, string path, object source = null,
            BindingMode mode = BindingMode.Default, IValueConverter converter = null, object converterParameter = null,
            UpdateSourceTrigger updateSourceTrigger = UpdateSourceTrigger.Default, string stringFormat = null, object fallbackValue = null,
            bool validatesOnDataErrors = true)
        {
            if (target == null)
                throw new ArgumentNullException(nameof(target));
            if (property == null)
                throw new ArgumentNullException(nameof(property));

            var binding = new Binding(path)
            {
                Mode = mode,
                Converter = converter,
                ConverterParameter = converterParameter,
                UpdateSourceTrigger = updateSourceTrigger,
                StringFormat = stringFormat,
                ValidatesOnDataErrors = validatesOnDataErrors
            };
            if (source != null)
                binding.Source = source;
            if (fallbackValue != null)
                binding.FallbackValue = fallbackValue;

            return BindingOperations.SetBinding(target, property, binding);
        }

        /// <summary>
        /// Binds the target's property to the bindings through the converter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BindingExpressionBase SetupMultiBinding(this DependencyObject target, DependencyProperty property, IMultiValueConverter converter,
            object converterParameter, params BindingBase[] bindings)
        {
            if (target == null)
                throw new ArgumentNullException(nameof(target));
            if (bindings == null)
                throw new ArgumentNullException(nameof(bindings));

            var multiBinding = new MultiBinding { Converter = converter, ConverterParameter = converterParameter };
            foreach (var binding in bindings)
                multiBinding.Bindings.Add(binding);

            return BindingOperations.SetBinding(target, property, multiBinding);
        }

        /// <summary>
        /// Copies the binding with another source (none when source is null).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Binding CloneBinding(Binding binding, object source)
        {
            if (binding == null)
                throw new ArgumentNullException(nameof(binding));

            var result = new Binding
            {
                Path = binding.Path,
                XPath = binding.XPath,
                Mode = binding.Mode,
                Converter = binding.Converter,
                ConverterParameter = binding.ConverterParameter,
                ConverterCulture = binding.ConverterCulture,
                UpdateSourceTrigger = binding.UpdateSourceTrigger,
                StringFormat = binding.StringFormat,
                FallbackValue = binding.FallbackValue,
                TargetNullValue = binding.TargetNullValue,
                ValidatesOnDataErrors = binding.ValidatesOnDataErrors,
                ValidatesOnExceptions = binding.ValidatesOnExceptions,
                NotifyOnSourceUpdated = binding.NotifyOnSourceUpdated,
                NotifyOnTargetUpdated = binding.NotifyOnTargetUpdated,
                NotifyOnValidationError = binding.NotifyOnValidationError,
                IsAsync = binding.IsAsync
            };
            if (source != null)
                result.Source = source;
            foreach (var rule in binding.ValidationRules)
                result.ValidationRules.Add(rule);

            return result;
        }

        /// <summary>
        /// Runs the command when it can run with the parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ExecuteIfCan(this ICommand command, object parameter = null)
        {
            if (command != null && command.CanExecute(parameter))
                command.Execute(parameter);
        }

        /// <summary>
        /// Tells whether the command of the source can run with its parameter (a routed command
        /// on its target, or on the source itself).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CanExecuteCommandSource(ICommandSource source)
        {
            if (source == null)
                throw new ArgumentNullException(nameof(source));

            var command = source.Command;
            if (command == null)
                return false;

            var routed = command as RoutedCommand;
            return routed != null
                ? routed.CanExecute(source.CommandParameter, source.CommandTarget ?? source as IInputElement)
                : command.CanExecute(source.CommandParameter);
        }

        /// <summary>
        /// Runs the command of the source with its parameter (a routed command on its target, or on
        /// the source itself).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Execute(ICommandSource source)
        {
            if (source == null)
                throw new ArgumentNullException(nameof(source));

            var command = source.Command;
            if (command == null)
                return;

            var routed = command as RoutedCommand;
            if (routed != null)
                routed.Execute(source.CommandParameter, source.CommandTarget ?? source as IInputElement);
            else
                command.Execute(source.CommandParameter);
        }

        /// <summary>
        /// Adds a binding that hands the routed command on to the target command.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Add(CommandBindingCollection bindings, ICommand command, ICommand target)
        {
            if (bindings == null)
                throw new ArgumentNullException(nameof(bindings));
            if (target == null)
                throw new ArgumentNullException(nameof(target));

            bindings.Add(new CommandBinding(command,
                (s, e) => target.Execute(e.Parameter),
                (s, e) => e.CanExecute = target.CanExecute(e.Parameter)));
        }

        /// <summary>
        /// Gets the first descendant of type T in the visual tree, or null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T FindVisualChild<T>(this DependencyObject parent) where T : DependencyObject
        {
            if (parent == null)
                return null;

            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                var result = child as T ?? FindVisualChild<T>(child);
                if (result != null)
                    return result;
            }
            return null;
        }

        /// <summary>
        /// Gets the nearest ancestor of type T, or null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T GetParent<T>(this DependencyObject element) where T : DependencyObject
        {
            return GetParents(element).OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Gets the ancestors, nearest first: through the visual tree, else the logical tree.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<DependencyObject> GetParents(DependencyObject element)
        {
            var parent = GetParentObject(element);
            while (parent != null)
            {
                yield return parent;
                parent = GetParentObject(parent);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DependencyObject GetParentObject(DependencyObject element)
        {
            if (element == null)
                return null;

            var parent = element is Visual || element is System.Windows.Media.Media3D.Visual3D ? VisualTreeHelper.GetParent(element) : null;
            return parent ?? LogicalTreeHelper.GetParent(element);
        }

        /// <summary>
        /// Gets all descendants in the visual tree, parents before their children.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<DependencyObject> GetChildrenRecursive(DependencyObject parent)
        {
            if (parent == null)
                yield break;

            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                yield return child;
                foreach (var descendant in GetChildrenRecursive(child))
                    yield return descendant;
            }
        }

        /// <summary>
        /// Moves the keyboard focus from the element the key went to, in the direction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FocusElement(FocusNavigationDirection direction, KeyEventArgs e)
        {
            if (e == null)
                throw new ArgumentNullException(nameof(e));

            var element = e.OriginalSource as UIElement;
            if (element != null && element.MoveFocus(new TraversalRequest(direction)))
                e.Handled = true;
        }

        /// <summary>
        /// Doubles the underscores, so a menu shows them instead of taking them as access keys.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string EscapeMenuItem(string text)
        {
            return text?.Replace("_", "__");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Rect AsRect(Window window)
        {
            if (window == null)
                throw new ArgumentNullException(nameof(window));

            return new Rect(window.Left, window.Top, window.Width, window.Height);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Equality Compare(Rect first, Rect second)
        {
            if (first == second)
                return Equality.Equal;
            if (second.Contains(first))
                return Equality.Contained;
            if (first.Contains(second))
                return Equality.Containing;
            return Equality.Different;
        }

        /// <summary>
        /// Gets the active window of the application, or null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Window GetActiveWindow()
        {
            return Application.Current?.Windows.OfType<Window>().FirstOrDefault(i => i.IsActive);
        }

        /// <summary>
        /// Gets the screen that shows the larger part of the window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static System.Windows.Forms.Screen GetScreen(Window window)
        {
            if (window == null)
                throw new ArgumentNullException(nameof(window));

            return System.Windows.Forms.Screen.FromHandle(new WindowInteropHelper(window).Handle);
        }

        /// <summary>
        /// Starts the program again and shuts this instance down.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplicationRestart()
        {
            Process.Start(Process.GetCurrentProcess().MainModule.FileName);
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Opens the address in the system's web browser.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenInNewWindow(string url)
        {
            NetHelper.OpenUrl(url);
        }

        /// <summary>
        /// Measures the text in the control's font.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static FormattedText GetFormattedText(this Control control, string text)
        {
            if (control == null)
                throw new ArgumentNullException(nameof(control));

            return new FormattedText(text, CultureInfo.CurrentCulture, control.FlowDirection,
                new Typeface(control.FontFamily, control.FontStyle, control.FontWeight, control.FontStretch),
                control.FontSize, control.Foreground);
        }

        /// <summary>
        /// Gets the installed font family of the name, or a family made from the name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static FontFamily GetFontFamily(string name)
        {
            return Fonts.SystemFontFamilies.FirstOrDefault(i => string.Equals(i.Source, name, StringComparison.OrdinalIgnoreCase)) ?? new FontFamily(name);
        }

        /// <summary>
        /// Gets the result of closing a message box with these buttons without choosing one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MessageBoxResult GetCancelButton(MessageBoxButton buttons)
        {
            switch (buttons)
            {
                case MessageBoxButton.OK:
                    return MessageBoxResult.OK;
                case MessageBoxButton.YesNo:
                    return MessageBoxResult.No;
                default:
                    return MessageBoxResult.Cancel;
            }
        }
    }
}
