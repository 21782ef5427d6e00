/*
 * A ribbon bar that lets the user pick one of a report's seven font roles and step its size up or
 * down. Assigning ReportSettings rebuilds the role list in _mainComboBox and selects its first
 * entry. The size commands act on whatever ReportFontItem holds, changing that font's FontSize in
 * place. GetIncrement chooses the step size from the current size.
 */
using System.Windows;
using System.Windows.Media;
using Common.WPF;
using Prirodor.Libraries.Reports.Settings;
using System.Windows.Controls;
using System.Linq.Expressions;
using Prirodor.Libraries.Reports;
using Common.Res;
using DevComponents.WpfRibbon;

namespace Prirodor.UI.Reports
{
    /// <summary>
    /// Pairs a fixed display header with a replaceable ReportFont.
    /// </summary>
    public class ReportFontItem
    {
        readonly string _header;
        ReportFont _font;

        public string Header
        {
            get { return _header; }
        }

        public ReportFont Font
        {
            get { return _font; }
            set { _font = value; }
        }
        
        public ReportFontItem(string header, ReportFont font)
        {
            this._header = header;
            this.Font = font;
        }
    }
    
    public partial class ReportFontRibbonBar : RibbonBar
    {
        /// <summary>
        /// Each change runs the instance handler below, which rebuilds the role list from the new
        /// settings.
        /// </summary>
        public static readonly DependencyProperty ReportSettingsProperty = DependencyProperty.Register(nameof(ReportSettings), typeof(ReportSettings), typeof(ReportFontRibbonBar), new PropertyMetadata(new PropertyChangedCallback(OnReportSettingsPropertyChanged)));

        /// <summary>
        /// This property has no change callback, so the commands read it only when they run or when
        /// they are checked for CanExecute.
        /// </summary>
        public static readonly DependencyProperty ReportFontItemProperty = DependencyProperty.Register(nameof(ReportFontItem), typeof(ReportFontItem), typeof(ReportFontRibbonBar));
        
        /// <summary>
        /// The currently selected font item.
        /// </summary>
        public ReportFontItem ReportFontItem
        {
            get { return base.GetValue(ReportFontItemProperty) as ReportFontItem; }
            set { base.SetValue(ReportFontItemProperty, value); }
        }

        /// <summary>
        /// The report settings object.
        /// </summary>
        public ReportSettings ReportSettings
        {
            get { return base.GetValue(ReportSettingsProperty) as ReportSettings; }
            set { base.SetValue(ReportSettingsProperty, value); }
        }

        public ReportFontRibbonBar()
        {
            InitializeComponent();

            // The font-family picker is filled once here, from the fonts installed on the system.
            _fontComboBox.ItemsSource = Fonts.SystemFontFamilies;
        }

        static void OnReportSettingsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
            => ((ReportFontRibbonBar)d).OnReportSettingsPropertyChanged();

        void OnReportSettingsPropertyChanged()
        {
            // When the settings are null, the previous list stays in the combo box.
            if (ReportSettings == null)
                return;

            var fontItems = new[] {
                new ReportFontItem(CommonResources.ReportSettings_TextFont, ReportSettings.TextFont),
                new ReportFontItem(CommonResources.ReportSettings_TitleFont, ReportSettings.TitleFont),
                new ReportFontItem(CommonResources.ReportSettings_HeadingFont, ReportSettings.HeadingFont),
                new ReportFontItem(CommonResources.ReportSettings_SecondaryHeadingFont, ReportSettings.SecondaryHeadingFont),
                new ReportFontItem(CommonResources.ReportSettings_LinksFont, ReportSettings.LinksFont),
                new ReportFontItem(CommonResources.ReportSettings_TableHeadersFont, ReportSettings.TableHeadersFont),
                new ReportFontItem(CommonResources.ReportSettings_PageNumbersFont, ReportSettings.PageNumbersFont),
            };

            _mainComboBox.ItemsSource = fontItems;
            // Selects the first entry, the text font, so a role is always chosen after a rebuild.
            _mainComboBox.SelectedItem = fontItems[0];
        }

        RelayCommand _increaseSizeCommand;
        public RelayCommand IncreaseSizeCommand
        {
            get
            {
                // The command is created on first access and then cached, so bindings always get
                // the same instance.
                return _increaseSizeCommand ?? (
                    _increaseSizeCommand = new RelayCommand(o => { ReportFontItem.Font.FontSize += GetIncrement(); },
                    o => ReportFontItem != null));
            }
        }
        
        RelayCommand _decreaseSizeCommand;
        public RelayCommand DecreaseSizeCommand
        {
            get
            {
                // This command is disabled at size 7 or below. For example, 10 drops by 2 to 8,
                // then by 1 to 7, and then the command turns off.
                return _decreaseSizeCommand ?? (
                    _decreaseSizeCommand = new RelayCommand(o => { ReportFontItem.Font.FontSize -= GetIncrement(); },
                    o => ReportFontItem != null && ReportFontItem.Font.FontSize > 7));
            }
        }

        // conditions are sharp boundaries, so we don't skip over the 'nice' values
        int GetIncrement()
        {
            // The step grows with the size. For example, 18 steps by 2 to 20, and 20 steps by 4 to
            // 24. The same step is used going down, so 20 decreases to 16.
            if (ReportFontItem.Font.FontSize < 10)
                return 1;
            if (ReportFontItem.Font.FontSize < 20)
                return 2;
            if (ReportFontItem.Font.FontSize < 40)
                return 4;
            if (ReportFontItem.Font.FontSize < 80)
                return 6;

            return 10;
        }
    }
}
