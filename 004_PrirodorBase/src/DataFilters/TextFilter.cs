/*
 * Matches an item's value, taken through ToString, against SearchText using one of four modes. The
 * comparison uses the current culture and ignores case unless CaseSensitivity is set. A change to
 * the mode, the case flag or the text runs OnFilterChanged, which recomputes IsEmpty from
 * SearchText before base handling. An empty search text therefore marks the filter as having no
 * criteria. Serialize writes the three settings as string key/value pairs, and Deserialize reads
 * them back under the same keys.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;
using Common;

namespace Prirodor.Base.DataFilters
{
    public class TextFilter : BaseFilter
    {
        /// <summary>
        /// Built once when the type loads and shared by every instance.
        /// </summary>
        public static readonly IEnumerable TextModeSource = EnumDescription<TextFilterMode>.Generate(false);

        /// <summary>
        /// Defaults to Contains, so a new filter matches substrings.
        /// </summary>
        public static readonly DependencyProperty TextModeProperty =
            DependencyProperty.Register("TextMode", typeof(TextFilterMode), typeof(TextFilter),
                new PropertyMetadata(TextFilterMode.Contains, OnValueChanged));

        /// <summary>
        /// Defaults to false, which selects the IgnoreCase comparison in Pass.
        /// </summary>
        public static readonly DependencyProperty CaseSensitivityProperty =
            DependencyProperty.Register("CaseSensitivity", typeof(bool), typeof(TextFilter),
                new PropertyMetadata(false, OnValueChanged));

        /// <summary>
        /// No default is given, so the text starts as null; null and "" both count as empty.
        /// </summary>
        public static readonly DependencyProperty SearchTextProperty =
            DependencyProperty.Register("SearchText", typeof(string), typeof(TextFilter),
            new PropertyMetadata(OnValueChanged));

        /// <summary>
        /// Without this override, WPF would resolve the default style of the base class rather than
        /// one keyed by TextFilter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static TextFilter()
        {
            // override style key
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TextFilter),
                new FrameworkPropertyMetadata(typeof(TextFilter)));
        }

        [XmlElement("mode")]
        public TextFilterMode TextMode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (TextFilterMode)GetValue(TextModeProperty); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { SetValue(TextModeProperty, value); }
        }

        [XmlElement("case")]
        public bool CaseSensitivity
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (bool)GetValue(CaseSensitivityProperty); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { SetValue(CaseSensitivityProperty, value); }
        }

        [XmlElement("value")]
        public string SearchText
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return GetValue(SearchTextProperty) as string; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { SetValue(SearchTextProperty, value); }
        }

        /// <summary>
        /// Tags the filter with FilterType.Text through the base constructor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TextFilter() : base(FilterType.Text) { }

        /// <summary>
        /// Checks if the value matches the criteria
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool Pass(object value)
        {
            // The null check comes before the empty-text check, so a null value fails even when
            // SearchText is "".
            if (value == null) return false;

            string searchValue = SearchText;

            if (string.IsNullOrEmpty(searchValue)) return true;

            // Non-string values are compared by their text. For example, 1234 with search "23" in
            // Contains mode passes.
            string dataValue = value.ToString();
            StringComparison stringComparison = CaseSensitivity
                ? StringComparison.CurrentCulture
                : StringComparison.CurrentCultureIgnoreCase;

            switch (TextMode)
            {
                case TextFilterMode.Contains:
                    // IndexOf is used because it accepts a StringComparison. For example, "Hello"
                    // with "ELL" while ignoring case gives 1, so the item passes.
                    return dataValue.IndexOf(searchValue, stringComparison) >= 0;
                case TextFilterMode.StartsWith:
                    return dataValue.StartsWith(searchValue, stringComparison);
                case TextFilterMode.EndsWith:
                    return dataValue.EndsWith(searchValue, stringComparison);
                case TextFilterMode.Equals:
                    return dataValue.Equals(searchValue, stringComparison);
                default:
                    // An integer that is not a defined TextFilterMode, such as one cast from
                    // stored data, ends up here and throws.
                    throw new ArgumentOutOfRangeException();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Serialize(DataFilterProperties obj)
        {
	        // Every value is stored as a string: TextMode as its integer, and CaseSensitivity as
	        // "True" or "False". Keys come from ReflectionHelper.GetXmlName for each property.
	        var values = new System.Collections.Generic.List<DataFilterValue>
	        {
		        new DataFilterValue(ReflectionHelper.GetXmlName(() => SearchText), SearchText),
		        new DataFilterValue(ReflectionHelper.GetXmlName(() => CaseSensitivity), System.Convert.ToString(CaseSensitivity)),
		        new DataFilterValue(ReflectionHelper.GetXmlName(() => TextMode), System.Convert.ToString((int) TextMode))
	        };

	        // Replaces whatever Values the object held before.
	        obj.Values = values.ToArray();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Deserialize(DataFilterProperties obj)
        {
            // Single throws if a key is missing or repeated, so the stored values need exactly one
            // entry per key. Each assignment fires OnValueChanged, so OnFilterChanged runs once
            // per setting.
            SearchText = obj.Values.Single(c => c.Key == ReflectionHelper.GetXmlName(() => SearchText)).Value;
            // The cast accepts any integer, even one outside the enum; such a value throws later
            // in Pass.
            TextMode = (TextFilterMode)System.Convert.ToInt32(obj.Values.Single(c => c.Key == ReflectionHelper.GetXmlName(() => TextMode)).Value);
            CaseSensitivity = System.Convert.ToBoolean(obj.Values.Single(c => c.Key == ReflectionHelper.GetXmlName(() => CaseSensitivity)).Value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnFilterChanged()
        {
            // Only SearchText decides emptiness; the mode and the case flag have no effect on it.
            IsEmpty = string.IsNullOrEmpty(SearchText);
            base.OnFilterChanged();
        }

        /// <summary>
        /// Shared by all three properties, so any of them changing re-evaluates IsEmpty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void OnValueChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((TextFilter)o).OnFilterChanged();
        }
    }
}
