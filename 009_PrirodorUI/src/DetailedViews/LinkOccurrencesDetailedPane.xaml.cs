/*
 * Shows where a checked link occurs on a page, with a grid of positions and a ribbon and a bottom
 * pane that follow the selected position. The arguments supply the occurrence and its check. Each
 * position gets its HTML snippet before the occurrence is published, and the panel header gains
 * the link URL.
 */
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using Prirodor.Libraries.LinksChecking;
using Prirodor.UI.Panes;
using Prirodor.UI.Ribbons;
using Common;
using Common.WPF;
using DevComponents.WPF.Controls;

namespace Prirodor.UI.DetailedViews
{
    /// <summary>
    /// Interaction logic for LinkOccurrencesDetailedPane.xaml
    /// </summary>
    public partial class LinkOccurrencesDetailedPane : BaseDetailedPane
    {
        public static readonly DependencyProperty LinkOccurrenceProperty =
            DependencyProperty.Register("LinkOccurrence", typeof(LinkOccurrence), typeof(LinkOccurrencesDetailedPane));

        private static readonly DependencyProperty LinkCheckProperty =
            DependencyProperty.Register("LinkCheck", typeof(LinkCheck), typeof(LinkOccurrencesDetailedPane));

        public LinkOccurrencesDetailedPane()
        {
            this.InitializeComponent();
            this.DataContextChanged += (sender, args) =>
            {
                if (this.DataContext != null)
                {
                    // This is skipped while DataContext is null, so the ribbon only receives a
                    // page id once a data context is set.
                    this._ribbon.SetPageId(this.Page.Id);
                }
            };
            this.SetRibbonBinding(this._ribbon, () => this.SelectedItem, this._grid);
        }
        public LinkOccurrence LinkOccurrence
        {
            get
            {
                return this.GetValue(LinkOccurrenceProperty) as LinkOccurrence;
            }
            set
            {
                this.SetValue(LinkOccurrenceProperty, value);
            }
        }

        private LinkCheck LinkCheck
        {
            get
            {
                return this.GetValue(LinkCheckProperty) as LinkCheck;
            }
            set
            {
                this.SetValue(LinkCheckProperty, value);
            }
        }

        public LinkOccurrencePosition SelectedItem
        {
            get
            {
                // The value is stored in the shared SelectedItemProperty from BaseResultPane. A
                // selection that is not a LinkOccurrencePosition reads back as null.
                return this.GetValue(BaseResultPane.SelectedItemProperty) as LinkOccurrencePosition;
            }
            set
            {
                this.SetValue(BaseResultPane.SelectedItemProperty, value);
            }
        }

        protected override void OnReceiveArguments(params object[] args)
        {
            // The occurrence is expected at index 0 and the LinkCheck at index 1. With fewer than
            // two arguments the pane is left unchanged, and other types at those indexes make the
            // casts throw.
            if (args.Length > 1)
            {
                var item = (LinkOccurrence)args[0];
                foreach (var position in item.Positions)
                {
                    // A position without a source position gets an empty string rather than null.
                    // Every snippet is filled in before LinkOccurrence is set.
                    position.Html = position.SourcePosition != null ? item.Page.GetSourceCode(position.SourcePosition) : string.Empty;
                }
                this.LinkOccurrence = item;
                var check = (LinkCheck)args[1];
                this.LinkCheck = check;
                // For example, a header "Occurrences" becomes "Occurrences (url)", where url is
                // the checked link.
                this.Node.Header = $"{this.Node.Header} ({this.LinkCheck.Url})";
            }
        }

        protected override void OnBottomContentChanged()
        {
            var instance = this.BottomContent;
            if (instance == null)
            {
                return;
            }
            // The property name is taken from the lambda, so this one-way DataContext binding
            // stays tied to SelectedItem if that property is renamed.
            instance.SetupBinding(FrameworkElement.DataContextProperty, ReflectionHelper.GetPropertyName(() => this.SelectedItem), this, mode: BindingMode.OneWay);
        }
    }
}
