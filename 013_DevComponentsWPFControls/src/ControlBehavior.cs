/*
 * Defines attached properties for elements and templates. Three of them are plain value holders: a
 * templated parent, a corner radius and an image source. The fourth is a flag that moves focus to
 * an element once it is loaded. Only the focus flag has a change callback. That callback
 * subscribes to Loaded and queues the focus call on the dispatcher at ContextIdle priority, so it
 * runs after pending layout and rendering work.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using System.ComponentModel;

namespace DevComponents.WPF.Controls
{
    public static class ControlBehavior
    {
        /// <summary>
        /// Stores a reference and has no change callback; its value matters only to code or
        /// templates that read it.
        /// </summary>
        public static readonly DependencyProperty TemplatedParentProperty =
            DependencyProperty.RegisterAttached("TemplatedParent", typeof(FrameworkElement), typeof(ControlBehavior),
                                                new PropertyMetadata(null));

        public static FrameworkElement GetTemplatedParent(DependencyObject obj)
        {
            return (FrameworkElement)obj.GetValue(TemplatedParentProperty);
        }

        public static void SetTemplatedParent(DependencyObject obj, FrameworkElement value)
        {
            obj.SetValue(TemplatedParentProperty, value);
        }
        
        /// <summary>
        /// Defaults to a zero radius on all corners. Nothing here applies it to a shape, so it
        /// takes effect only where a template binds to it.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.RegisterAttached("CornerRadius", typeof (CornerRadius), typeof (ControlBehavior),
                                                new PropertyMetadata(new CornerRadius(0)));

        public static CornerRadius GetCornerRadius(DependencyObject obj)
        {
            return (CornerRadius) obj.GetValue(CornerRadiusProperty);
        }

        public static void SetCornerRadius(DependencyObject obj, CornerRadius value)
        {
            obj.SetValue(CornerRadiusProperty, value);
        }

        /// <summary>
        /// The callback fires only when the value actually changes. Each false-to-true change adds
        /// one Loaded handler, and each true-to-false change removes it. Design mode and targets
        /// that are not FrameworkElements are ignored.
        /// </summary>
        public static readonly DependencyProperty SetFocusOnLoadProperty =
            DependencyProperty.RegisterAttached("SetFocusOnLoad", typeof (bool), typeof (ControlBehavior),
                                                new UIPropertyMetadata(false, (s, e) =>
                                                {
                                                    if (DesignerProperties.GetIsInDesignMode(s))
                                                        return;
                                                    var element = s as FrameworkElement;
                                                    if (element == null)
                                                        return;
                                                    if ((bool)e.NewValue)
                                                    {
                                                        element.Loaded += HandleLoadedToSetFocus;
                                                        // Loaded has already fired for an element that is
                                                        // already loaded, so the focus call is queued
                                                        // directly as well. The handler still stays
                                                        // subscribed, so focus is set again whenever the
                                                        // element is reloaded.
                                                        if (element.IsLoaded)
                                                            Dispatcher.CurrentDispatcher.BeginInvoke(new System.Action<FrameworkElement>(SetFocusOnLoadedElement), DispatcherPriority.ContextIdle, element);
                                                    }
                                                    else
                                                        element.Loaded -= HandleLoadedToSetFocus;
                                                }));

        public static bool GetSetFocusOnLoad(DependencyObject obj)
        {
            return (bool)obj.GetValue(SetFocusOnLoadProperty);
        }

        public static void SetSetFocusOnLoad(DependencyObject obj, bool value)
        {
            obj.SetValue(SetFocusOnLoadProperty, value);
        }

        private static void HandleLoadedToSetFocus(object sender, System.EventArgs e)
        {
            // Dispatcher.CurrentDispatcher is the dispatcher of the thread that raises Loaded.
            Dispatcher.CurrentDispatcher.BeginInvoke(new System.Action<FrameworkElement>(SetFocusOnLoadedElement), DispatcherPriority.ContextIdle, (FrameworkElement)sender);
        }

        private static void SetFocusOnLoadedElement(FrameworkElement element)
        {
            if (element != null)
                element.FocusOn();
        }

        /// <summary>
        /// Plain holder with a null default and no callback; it only takes effect where a template
        /// binds to it.
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty =
            DependencyProperty.RegisterAttached("ImageSource", typeof(ImageSource), typeof(ControlBehavior), new PropertyMetadata(null));

        public static ImageSource GetImageSource(DependencyObject obj)
        {
            return (ImageSource)obj.GetValue(ImageSourceProperty);
        }

        public static void SetImageSource(DependencyObject obj, ImageSource value)
        {
            obj.SetValue(ImageSourceProperty, value);
        }
    }
}
