/*
 * Lets an application or a single element pick a visual style through attached properties, and
 * keeps one VisualStylesDictionary merged at the chosen level to carry it. Setting VisualStyle
 * calls LoadVisualStyle, which picks the element's resources or the application's by LoadOption,
 * then creates, updates or removes the dictionary there and fires VisualStyleChanged. Changing
 * LoadOption takes the dictionary out of the level being left and reloads the style at the new
 * one. GetEffectiveVisualStyle reads the style back by walking up to the nearest element with a
 * non-default style.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.ComponentModel;
using System.Linq;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Provides tools to manage visual style of WPF Fluent UI element.
    /// </summary>
    public static class VisualStyleManager
    {
        #region Events

        private static WeakEvent<EventArgs> _VisualStyleChanged = null;

        /// <summary>
        ///  Raised when visual style is changed.
        /// </summary>
        public static WeakEvent<EventArgs> VisualStyleChanged
        {
            // Created on first read, so this getter never returns null.
            get { return _VisualStyleChanged ?? (_VisualStyleChanged = new WeakEvent<EventArgs>()); }
        }

        #endregion

        #region Properties

        /// <summary>
        ///  Gets or sets the visual style of current application.
        /// </summary>
        [Browsable(false)]
        public static VisualStyle ApplicationVisualStyle
        {
            // Passing null makes reads skip the tree walk and use the application's resources, and
            // makes writes go straight to the application level.
            get { return GetEffectiveVisualStyle(null); }
            set { LoadVisualStyle(null, value); }
        }

        #endregion

        #region LoadOption

        /// <summary>
        /// Identifies the DevComponents.WPF.Controls.VisualStyleManager.LoadOption attached property.
        /// </summary>
        public static readonly DependencyProperty LoadOptionProperty = DependencyProperty.RegisterAttached("LoadOption", typeof(VisualStyleLoadOption), typeof(VisualStyleManager), new UIPropertyMetadata(VisualStyleLoadOption.ElementLevel, (s, e) =>
        {
            FrameworkElement element = s as FrameworkElement;
            if (element == null)
                return;
            ResourceDictionary dictionary = null;
            // The new value tells which level is being left: moving to ApplicationLevel removes
            // the dictionary from the element's own resources, moving to ElementLevel removes it
            // from the application's. SingleOrDefault throws if that level holds more than one
            // VisualStylesDictionary.
            if ((VisualStyleLoadOption)e.NewValue == VisualStyleLoadOption.ApplicationLevel)
                dictionary = element.Resources;
            else if (Application.Current != null)
                dictionary = Application.Current.Resources;
            if (dictionary != null)
            {
                VisualStylesDictionary visualStyleDictionanry = dictionary.MergedDictionaries.OfType<VisualStylesDictionary>().SingleOrDefault();
                if (visualStyleDictionanry != null)
                    dictionary.MergedDictionaries.Remove(visualStyleDictionanry);
            }

            // The style set on this element is then loaded again at the new level; a Default style
            // loads nothing.
            VisualStyle visualStyle = GetVisualStyle(element);
            if (visualStyle != VisualStyle.Default)
                LoadVisualStyle(element, visualStyle);
        }));

        /// <summary>
        /// Gets the value of the DevComponents.WPF.Controls.VisualStyleManager.LoadOption attached property from an element.
        /// </summary>
        public static VisualStyleLoadOption GetLoadOption(DependencyObject obj)
        {
            return (VisualStyleLoadOption)obj.GetValue(LoadOptionProperty);
        }

        /// <summary>
        /// Sets the value of the DevComponents.WPF.Controls.VisualStyleManager.LoadOption attached property for an element.
        /// </summary>
        public static void SetLoadOption(DependencyObject obj, VisualStyleLoadOption value)
        {
            obj.SetValue(LoadOptionProperty, value);
        }

        #endregion

        #region VisualStyle

        /// <summary>
        /// Identifies the DevComponents.WPF.Controls.VisualStyleManager.VisualStyle attached property.
        /// </summary>
        public static readonly DependencyProperty VisualStyleProperty = DependencyProperty.RegisterAttached("VisualStyle", typeof(VisualStyle), typeof(VisualStyleManager), new FrameworkPropertyMetadata(VisualStyle.Default, (s, e) => LoadVisualStyle(s as FrameworkElement, (VisualStyle)e.NewValue)));

        /// <summary>
        /// Gets the value of the DevComponents.WPF.Controls.VisualStyleManager.VisualStyle attached property from an element.
        /// </summary>
        public static VisualStyle GetVisualStyle(DependencyObject obj)
        {
            return (VisualStyle)obj.GetValue(VisualStyleProperty);
        }

        /// <summary>
        /// Sets the value of the DevComponents.WPF.Controls.VisualStyleManager.VisualStyle attached property for an element.
        /// </summary>
        public static void SetVisualStyle(DependencyObject obj, VisualStyle value)
        {
            // SetCurrentValue changes the effective value without replacing a binding or other
            // value source, and the property's change callback still runs LoadVisualStyle.
            obj.SetCurrentValue(VisualStyleProperty, value);
        }

        #endregion

        #region Utility Methods

        /// <summary>
        /// Gets the visual style of an element.
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static VisualStyle GetEffectiveVisualStyle(this FrameworkElement element)
        {
            VisualStylesDictionary visualStylesDictionary;
            return GetEffectiveVisualStyle(element, out visualStylesDictionary);
        }

        internal static VisualStyle GetEffectiveVisualStyle(this FrameworkElement element, out VisualStylesDictionary visualStylesDictionary)
        {
            DependencyObject dependencyObject = element;
            // Climbs visual parents, falling back to logical ones where no visual parent exists,
            // and stops at the first element whose VisualStyle is not Default or past the root; a
            // button inside a panel set to Office2013White stops at that panel.
            while (dependencyObject != null && GetVisualStyle(dependencyObject) == VisualStyle.Default)
                dependencyObject = VisualTreeHelper.GetParent(dependencyObject) ?? LogicalTreeHelper.GetParent(dependencyObject);
            FrameworkElement visualStyleManager = dependencyObject as FrameworkElement;
            // Only an element-level owner keeps the dictionary in its own resources; if no owner
            // was found, or it loads at application level, the application's resources are
            // searched instead.
            if (visualStyleManager != null && GetLoadOption(visualStyleManager) == VisualStyleLoadOption.ElementLevel)
                visualStylesDictionary = visualStyleManager.Resources.MergedDictionaries.OfType<VisualStylesDictionary>().SingleOrDefault();
            else if (Application.Current != null)
                visualStylesDictionary = Application.Current.Resources.MergedDictionaries.OfType<VisualStylesDictionary>().SingleOrDefault();
            else
                visualStylesDictionary = null;
            // No dictionary at that level means no style is loaded, whatever the attached property
            // says.
            if (visualStylesDictionary == null)
                return VisualStyle.Default;
            return visualStylesDictionary.VisualStyle;
        }

        internal static Office2010SkinColor GetOffice2010SkinColor(VisualStyle visualStyle)
        {
            if (visualStyle == VisualStyle.Office2010Blue)
                return Office2010SkinColor.Blue;
            if (visualStyle == VisualStyle.Office2010Silver)
                return Office2010SkinColor.Silver;
            if (visualStyle == VisualStyle.Office2010Black)
                return Office2010SkinColor.Black;
            return Office2010SkinColor.None;
        }

        /// <summary>
        /// Loading visual style components.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="visualStyle"></param>
        private static void LoadVisualStyle(FrameworkElement element, VisualStyle visualStyle)
        {
            ResourceDictionary resources;
            // A null element, or one set to ApplicationLevel, writes to the application's
            // resources; with no running Application there is nowhere to write, so the call
            // returns without raising the event.
            if (element != null && GetLoadOption(element) == VisualStyleLoadOption.ElementLevel)
                resources = element.Resources;
            else if (Application.Current != null)
                resources = Application.Current.Resources;
            else
                return;

            VisualStylesDictionary visualStylesDictionary = resources.MergedDictionaries.OfType<VisualStylesDictionary>().FirstOrDefault();
            if (visualStylesDictionary != null)
            {
                // An existing dictionary is updated in place; setting Default empties it through
                // its own setter before it is taken out of the merged list.
                visualStylesDictionary.VisualStyle = visualStyle;
                if (visualStyle == VisualStyle.Default)
                    resources.MergedDictionaries.Remove(visualStylesDictionary);
            }
            else
            {
                if (visualStyle != VisualStyle.Default)
                {
                    // Inserting at index 0 puts the style dictionary first; in WPF later merged
                    // dictionaries win lookups, so resources merged after it can override the
                    // style.
                    resources.MergedDictionaries.Insert(0, new VisualStylesDictionary() { VisualStyle = visualStyle });
                }
            }

            // The sender is the element passed in, which is null when called through
            // ApplicationVisualStyle.
            if (VisualStyleChanged != null)
                VisualStyleChanged.FireEvent(element, EventArgs.Empty);
        }

        #endregion
    }
}
