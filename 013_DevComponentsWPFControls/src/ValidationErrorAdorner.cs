/*
 * Moves the validation error template of registered element types into an adorner of its own. The
 * adorner's width is trimmed by the element's offset from an enclosing panel, and it is placed in
 * a chosen adorner layer. A class handler on Validation.ErrorEvent creates one ErrorAdorner per
 * element when an error is added. It detaches that adorner once no errors remain. While attached,
 * the adorner hosts a Control that carries the element's error template, with the element's errors
 * as DataContext and the element as Tag. The element's own ErrorTemplate is cleared while the
 * adorner is attached.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Provides an error Adorned around element that causes validation error.
    /// </summary>
    public static class ValidationErrorAdorner
    {
        /// <summary>
        /// Keyed by element, so each element has at most one adorner; entries go when a Removed
        /// event leaves no errors on the element, or with the element once nothing else holds it.
        /// </summary>
        private static readonly ConditionalWeakTable<UIElement, ErrorAdorner> _Adorners = new ConditionalWeakTable<UIElement, ErrorAdorner>();

        /// <summary>
        /// Registers the error adorner for the specified class type. The error adorner is displayed automatically
        /// around elements that cause validation errors.
        /// </summary>
        /// <param name="classType">Class type to be registered for error adorner.</param>
        public static void RegisterClassErrorAdorner(Type classType)
        {
            // Validation.ErrorEvent is raised only for bindings with NotifyOnValidationError set,
            // so elements are adorned only when their bindings enable it.
            EventManager.RegisterClassHandler(classType, Validation.ErrorEvent, new EventHandler<ValidationErrorEventArgs>(HandleErrorEvent));
        }

        /// <summary>
        /// The event bubbles, so this handler also runs on registered-type ancestors of the source
        /// element.
        /// </summary>
        private static void HandleErrorEvent(object sender, ValidationErrorEventArgs e)
        {
            // Only process events coming from the element that is the OriginalSource
            if (e.OriginalSource != sender)
                return;
            UIElement elem =(UIElement)e.OriginalSource;
            ErrorAdorner adorner;
            if (e.Action == ValidationErrorEventAction.Added)
            {
                // The first error creates and stores the adorner, and its constructor attaches it.
                // Later errors only remeasure the existing adorner so it can size to the changed
                // errors.
                if (!_Adorners.TryGetValue(elem, out adorner))
                    _Adorners.Add(elem, new ErrorAdorner(elem));
                else
                    adorner.InvalidateMeasure();
            }
            else if (e.Action == ValidationErrorEventAction.Removed)
            {
                // Removed fires once for each error, so the adorner is dropped only after
                // GetHasError reports that none are left.
                if (!Validation.GetHasError(elem))
                {
                    if (_Adorners.TryGetValue(elem, out adorner))
                    {
                        adorner.Detach();
                        _Adorners.Remove(elem);
                    }
                }
            }
        }

        #region ErrorAdorner helper class
        private class ErrorAdorner : Adorner
        {
            private VisualCollection _VisualChildren;

            public ErrorAdorner(UIElement owner) : base(owner)
            {
                Attach();
            }

            public void Detach()
            {
                // An adorner that never found a layer added nothing, so there is nothing to undo.
                if (!IsAttached)
                    return;
                // The layer is found with the same search that Attach used.
                AdornerLayer layer = GetAdornerLayer();
                if (layer != null)
                    layer.Remove(this);

                UIElement owner = AdornedElement;
                // The template is taken back from the hosted Control, undoing the null that Attach
                // set on the element.
                if (owner != null)
                    owner.SetCurrentValue(Validation.ErrorTemplateProperty, ((Control)_VisualChildren[0]).Template);

                _VisualChildren.Clear();
                _VisualChildren = null;
            }

            /// <summary>
            /// Returns the single hosted Control for any index, or null once Detach has cleared the
            /// collection.
            /// </summary>
            protected override Visual GetVisualChild(int index)
            {
                if (_VisualChildren == null)
                    return null;
                return _VisualChildren[0];
            }

            protected override int VisualChildrenCount
            {
                get { return 1; }
            }

            protected override System.Windows.Size MeasureOverride(System.Windows.Size constraint)
            {
                Size size = AdornedElement.RenderSize;

                Panel panel = AdornedElement.GetVisualParent<Panel>(null, true, false);
                if (panel != null)
                {
                    // Example: an element 200 wide whose enclosing panel origin lies 30 units into
                    // it gets an adorner 170 wide. A zero or negative offset leaves the full
                    // width.
                    double offset = panel.TranslatePoint(new Point(), AdornedElement).X;
                    if (offset > 0)
                    {
                        size.Width = Math.Max(0, size.Width - offset);
                    }
                }

                Control adorner = (Control) _VisualChildren[0];
                adorner.Width = size.Width;
                adorner.Height = size.Height;
                adorner.Measure(size);
                return adorner.DesiredSize;
            }

            protected override System.Windows.Size ArrangeOverride(Size finalSize)
            {
                // Right-aligns the adorner, so the trimmed width comes off the left. For example,
                // 200 - 170 places it at x 30.
                double x = AdornedElement.RenderSize.Width - finalSize.Width;
                ((Control)_VisualChildren[0]).Arrange(new Rect(x, 0, finalSize.Width, finalSize.Height));
                return finalSize;
            }

            private bool IsAttached
            {
                get { return _VisualChildren != null && _VisualChildren.Count > 0; }
            }
            
            private AdornerLayer GetAdornerLayer()
            {
                // Walks outward from the nearest layer and returns the first layer whose parent is
                // an AdornerDecorator named NonClippingAdornerDecorator. If no such layer exists
                // up to the top, the nearest layer is used.
                AdornerLayer normalLayer = AdornerLayer.GetAdornerLayer(AdornedElement);
                AdornerLayer returnLayer = normalLayer;
                while (returnLayer != null)
                {
                    Visual current = (Visual)VisualTreeHelper.GetParent(returnLayer);
                    AdornerDecorator ad = current as AdornerDecorator;
                    if (ad != null && ad.Name == "NonClippingAdornerDecorator")
                        return returnLayer;
                    returnLayer = AdornerLayer.GetAdornerLayer(current);
                }
                return normalLayer;
            }

            private void Attach()
            {
                if (IsAttached)
                    return;

                AdornerLayer layer = GetAdornerLayer();
                // Without a layer nothing changes and IsAttached stays false, so the element keeps
                // its own error template.
                if (layer == null)
                    return;

                ControlTemplate template = Validation.GetErrorTemplate(AdornedElement);
                // Clearing the element's template stops the standard error display, so the
                // template is shown only through this adorner.
                AdornedElement.SetValue(Validation.ErrorTemplateProperty, null);
                Control adorner = new Control();
                adorner.Template = template;
                adorner.DataContext = Validation.GetErrors(AdornedElement);
                adorner.Tag = AdornedElement;
                // The VisualCollection makes the Control a visual child of this adorner, which
                // GetVisualChild and both layout overrides depend on.
                _VisualChildren = new VisualCollection(this);
                _VisualChildren.Add(adorner);

                layer.Add(this);
                InvalidateMeasure();
            }
        }
        #endregion
    }
}
