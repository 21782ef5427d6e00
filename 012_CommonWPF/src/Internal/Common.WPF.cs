/*
 * Provides WPF helpers: comparer-based collection lookups, colour arithmetic and random picks from
 * the named Colors, a process-wide list of cleanup callbacks, and a tooltip redirector.
 * GlobalToolTip.Initialize stores a fallback handler and hooks ToolTipOpening for all
 * FrameworkElements. Each opening takes its text from an attached status-bar value or from the
 * tooltip content. That text goes to the element's window, or to the fallback, as a
 * GlobalToolTipEventArgs, and the element's next MouseLeave sends a hide event. The colour,
 * cleanup and tooltip classes keep their state in static fields filled by static constructors.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using JetBrains.Annotations;

namespace Common.WPF.Internal
{
    /// <summary>
    /// Comparer-driven counterparts of Contains and Remove for non-generic collections.
    /// </summary>
    internal static class EnumerableExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ContainsItem(this IEnumerable source, object item, IEqualityComparer comparer)
        {
            // A null source is searched as an empty list, so the result is false rather than an
            // exception.
            source = source ?? new ArrayList();
            foreach (var p in source)
            {
                if (comparer.Equals(p, item))
                {
                    return true;
                }
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RemoveItem(this IList source, object item, IEqualityComparer comparer)
        {
            foreach (var p in source)
            {
                if (comparer.Equals(p, item))
                {
                    // Returning straight after Remove leaves the foreach before it advances over
                    // the list it just changed. Only the first match is removed, and with no match
                    // the list is left unchanged.
                    source.Remove(p);
                    return;
                }
            }
        }

    }
}

namespace Common.WPF
{
    public static class ColorsHelper
    {
        /// <summary>
        /// Values of every public static Colors property, read once by reflection in the static
        /// constructor.
        /// </summary>
        private static readonly Color[] AllColors;
        /// <summary>
        /// Subset whose lowercased property name contains the substring returned by the lookup at
        /// the end of the static constructor.
        /// </summary>
        private static readonly Color[] DarkColors;
        private static readonly Random RandomGenerator;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static ColorsHelper()
        {
            RandomGenerator = new Random();
            // Each property getter is invoked with no target because the properties are static,
            // and the boxed result is unboxed to Color.
            AllColors = typeof(Colors).GetProperties(BindingFlags.Public | BindingFlags.Static).Select(info => (Color)info.GetGetMethod().Invoke(null, null)).ToArray();
            DarkColors = typeof(Colors).GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.Name.ToLowerInvariant().Contains(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3378))).Select(info => (Color)info.GetGetMethod().Invoke(null, null)).ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Color InvertColor(Color color)
        {
            // Each channel becomes 255 minus its value and alpha is kept, so (R10, G200, B30)
            // becomes (245, 55, 225).
            return Color.FromArgb(color.A, Convert.ToByte(Colors.White.R - color.R), Convert.ToByte(Colors.White.G - color.G), Convert.ToByte(Colors.White.B - color.B));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Color ChangeAlpha(Color color, byte alpha)
        {
            return Color.FromArgb(alpha, color.R, color.G, color.B);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetBrightness(Color color)
        {
            // Weighted root of squared channels. The weights sum to 1, so white gives 255 and pure
            // red gives sqrt(65025 × 0.241) ≈ 125.
            return (int)Math.Sqrt(color.R * color.R * .241 + color.G * color.G * .691 + color.B * color.B * .068);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Color GetRandomColor(Color[] exclude)
        {
            const byte alpha = 255;
            return GetRandomColor(alpha, exclude);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Color GetRandomColor(byte alpha = 255, [CanBeNull] Color[] exclude = null)
        {
            // Next's upper bound is exclusive, so the index always falls inside AllColors.
            var rndIndex = RandomGenerator.Next(0, AllColors.Length);
            var rndColor = AllColors[rndIndex];
            // A null or empty exclude list skips the redraw loop. Otherwise, while some colour is
            // still allowed, the draw repeats until the colour is not excluded.
            if (!ReferenceEquals(exclude, null) && exclude.Any() && AllColors.Any(c => !exclude.Contains(ChangeAlpha(c, alpha))))
            {
                // Candidates are compared after taking the requested alpha, so exclude entries
                // match only if they carry that alpha. With alpha 128, an opaque Red in exclude
                // does not block red.
                while (exclude.Contains(ChangeAlpha(rndColor, alpha)))
                {
                    rndIndex = RandomGenerator.Next(0, AllColors.Length);
                    rndColor = AllColors[rndIndex];
                }
            }

            // Returns the named colour's RGB with the requested alpha, not the named colour's own
            // alpha.
            return Color.FromArgb(alpha, rndColor.R, rndColor.G, rndColor.B);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Color GetRandomDarkColor([CanBeNull] Color[] exclude)
        {
            // When exclude has at least as many entries as DarkColors, black is returned without
            // drawing.
            if (!ReferenceEquals(exclude, null) && exclude.Count() >= DarkColors.Length)
            {
                return Colors.Black;
            }
            var rndIndex = RandomGenerator.Next(0, DarkColors.Length);
            var rndColor = DarkColors[rndIndex];
            if (!ReferenceEquals(exclude, null) && exclude.Any())
            {
                // Unlike GetRandomColor, candidates are compared at their own alpha.
                while (exclude.Contains(rndColor))
                {
                    rndIndex = RandomGenerator.Next(0, DarkColors.Length);
                    rndColor = DarkColors[rndIndex];
                }
            }

            // The result is always opaque.
            return Color.FromArgb(255, rndColor.R, rndColor.G, rndColor.B);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Color GetColorFromHex(string hexCode)
        {
            if (string.IsNullOrEmpty(hexCode))
            {
                // An empty string raises the same exception type as null.
                throw new ArgumentNullOrEmptyException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(544));
            }
            // Parsing is left to WPF's ColorConverter, so any string it rejects makes it throw.
            // The boxed result is unboxed to Color.
            return (Color)ColorConverter.ConvertFromString(hexCode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Brush GetBrushFromHex(string hexCode)
        {
            return new SolidColorBrush(GetColorFromHex(hexCode));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToHexColor(Color color, bool alphaChannel)
        {
            // Alpha is formatted with its own lookup format only when alphaChannel is true,
            // otherwise an empty string fills that slot. R, G and B are passed as bytes.
            return string.Format(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(562), alphaChannel ? color.A.ToString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(610)) : string.Empty, color.R, color.G, color.B);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Color ChangeBrightness(Color color, double brightness)
        {
            // The range is inclusive, so 0 and 1 are both accepted.
            if (brightness < 0 || brightness > 1)
            {
                throw new ArgumentOutOfRangeException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(618), MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(642));
            }

            // Hue and saturation come from the input. Only the brightness component is replaced
            // before converting back.
            var hsbColor = HsbColor.FromColor(color);
            hsbColor.B = brightness;
            return hsbColor.ToColor();
        }
    }

    public static class ExitCleanup
    {
        /// <summary>
        /// Process-wide list: entries are never removed.
        /// </summary>
        private static readonly List<Action> CleanupActions;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static ExitCleanup()
        {
            CleanupActions = new List<Action>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Register(Action action)
        {
            if (action == null)
            {
                throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(718));
            }
            // Duplicates are allowed, so an action registered twice runs twice.
            CleanupActions.Add(action);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RunCleanup()
        {
            // Actions run in registration order, and an exception stops the rest from running.
            // They stay registered, so a second call runs them again. Calling Register from inside
            // an action changes the list mid-enumeration, and List then throws.
            foreach (var action in CleanupActions)
            {
                action.Invoke();
            }
        }
    }

    public static class GlobalToolTip
    {
        /// <summary>
        /// Types whose tooltip popup is suppressed unless the element's attached Catch value says
        /// otherwise. Contains compares Type identity, so subclasses do not match.
        /// </summary>
        private static readonly List<Type> CatchedTypes;
        /// <summary>
        /// Fallback used when an element's window does not implement IToolTipsHandler.
        /// </summary>
        private static IToolTipsHandler MainHandler;
        /// <summary>
        /// Subscribers can supply text for tooltip content; see GetToolTipText.
        /// </summary>
        public static event EventHandler<ToolTipToStringEventArgs> ToolTipToString;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static GlobalToolTip()
        {
            CatchedTypes = new List<Type>
                                                          {
                                                                  typeof(Grid),
                                                                  typeof(StackPanel),
                                                                  typeof(WrapPanel),
                                                                  typeof(DockPanel),
                                                                  typeof(Canvas),
                                                                  typeof(UniformGrid),
                                                                  typeof(ComboBoxItem),
                                                                  typeof(Label),
                                                                  typeof(ProgressBar),
                                                                  typeof(Slider),
                                                                  typeof(TabItem),
                                                                  typeof(TextBox)
                                                          };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Initialize([NotNull] IToolTipsHandler mainWindow, [NotNull] params Type[] catchElement)
        {
            MainHandler = mainWindow;
            // The class handler fires on ToolTipOpening for every FrameworkElement in the
            // application.
            EventManager.RegisterClassHandler(typeof(FrameworkElement), FrameworkElement.ToolTipOpeningEvent, new ToolTipEventHandler(OnToolTipOpening));
            // Extra types are added once each, keeping the list free of duplicates.
            foreach (var type in catchElement)
            {
                if (!CatchedTypes.Contains(type))
                {
                    CatchedTypes.Add(type);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnToolTipOpening(object sender, ToolTipEventArgs e)
        {
            var framework = e.Source as FrameworkElement;
            if (framework == null)
            {
                return;
            }
            // A window implementing IToolTipsHandler takes precedence. Without either, the method
            // returns and the tooltip shows normally.
            var window = (Window.GetWindow(framework) as IToolTipsHandler) ?? MainHandler;
            if (window == null)
            {
                return;
            }
            var type = framework.GetType();
            var catched = GlobalToolTips.GetCatch(framework);
            // Setting Handled cancels WPF's own popup, while the text is still forwarded below. An
            // attached value of true suppresses the popup for any type.
            if (catched == true)
            {
                e.Handled = true;
            }
            // Null defers to the type list, and false keeps the popup even for listed types.
            if (catched == null && CatchedTypes.Contains(type))
            {
                e.Handled = true;
            }
            var message = GlobalToolTips.GetStatusBarText(framework);
            // Non-empty status-bar text wins over the tooltip content.
            var text = !string.IsNullOrEmpty(message) ? message : GetToolTipText(framework.ToolTip);
            if (string.IsNullOrWhiteSpace(text))
            {
                return;
            }
            // The subscription is made only when text is sent, so each hide follows a show.
            framework.MouseLeave += FrameworkOnMouseLeave;
            window.OnToolTip(new GlobalToolTipEventArgs(text));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void FrameworkOnMouseLeave(object sender, MouseEventArgs mouseEventArgs)
        {
            var element = (FrameworkElement)sender;
            var window = (Window.GetWindow(element) as IToolTipsHandler) ?? MainHandler;
            // The handler unsubscribes itself, so the hide is sent once per subscription.
            element.MouseLeave -= FrameworkOnMouseLeave;
            window.OnToolTip(new GlobalToolTipEventArgs(true));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetToolTipText(object tooltip)
        {
            // Every subscriber runs against the same args, and whatever Text holds afterwards is
            // used if it is not blank.
            var handler = ToolTipToString;
            if (handler != null)
            {
                var eventArgs = new ToolTipToStringEventArgs(tooltip);
                handler(null, eventArgs);
                if (!string.IsNullOrWhiteSpace(eventArgs.Text))
                {
                    return eventArgs.Text;
                }
            }
            // Unconverted ToolTip objects yield null, so the caller sends nothing. Other content
            // uses ToString, so a string tooltip is sent as itself.
            if (tooltip is ToolTip)
            {
                return null;
            }
            return tooltip.ToString();
        }
    }

    /// <summary>
    /// Carries either tooltip text or a hide signal, never both.
    /// </summary>
    public sealed class GlobalToolTipEventArgs : EventArgs
    {
        private readonly string _toolTipText;
        private readonly bool _hide;
        public string ToolTipText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _toolTipText;
            }
        }
        public bool Hide
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _hide;
            }
        }
        /// <summary>
        /// Text mode: Hide stays false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GlobalToolTipEventArgs(string toolTipText)
        {
            _toolTipText = toolTipText;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GlobalToolTipEventArgs(bool hide)
        {
            // Only true is accepted, so Hide being true always marks a hide event with null text.
            if (!hide)
            {
                throw new ArgumentException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(734));
            }
            _hide = true;
        }
    }

}
