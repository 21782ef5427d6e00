/*
 * Shows knowledge base articles as a set of ribbon drop-down buttons and lets the host ask for a
 * refresh. Populate turns each article into a button whose command is the navigation help command,
 * with the article's permalink id as its parameter. Populate then publishes the buttons through
 * ItemsSource and collapses the panel when there are none. The panel's look comes from a default
 * style keyed to this type. Running UpdateCommand does no work of its own: it only raises
 * UpdateRequest to subscribers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Prirodor.Base;
using Prirodor.Base.Model;
using Prirodor.Base.Support;
using Prirodor.Base.UI;
using Common;
using Common.WPF;
using DevComponents.WpfRibbon;

namespace Prirodor.UI.Controls
{
    /// <summary>
    /// Panel listing knowledge base articles.
    /// </summary>
    public class KBPanel : Control
    {
        /// <summary>Identifies the <see cref="Icon"/> dependency property.</summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(VectorIcon), typeof(KBPanel), null);

        /// <summary>Gets or sets the icon.</summary>
        /// <value>The icon.</value>
        public VectorIcon Icon
        {
            // The direct cast is fine for an unset value because the default is null, and the
            // property is registered as VectorIcon.
            get => (VectorIcon)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        /// <summary>Identifies the <see cref="Title"/> dependency property.</summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(KBPanel), null);

        /// <summary>Gets or sets the title.</summary>
        /// <value>The title.</value>
        public string Title
        {
            get => GetValue(TitleProperty) as string;
            set => SetValue(TitleProperty, value);
        }

        /// <summary>Identifies the <see cref="ItemsSource"/> dependency property.</summary>
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(KBPanel), null);

        /// <summary>Gets or sets the items source.</summary>
        /// <value>The items source.</value>
        public IEnumerable ItemsSource
        {
            get => GetValue(ItemsSourceProperty) as IEnumerable;
            // The setter is private, so ItemsSource can be changed only by Populate.
            private set
            {
                if (value == null)
                    ClearValue(ItemsSourceProperty);
                else
                    SetValue(ItemsSourceProperty, value);
            }
        }

        /// <summary>Gets the update article command.</summary>
        /// <value>The update article command.</value>
        public RelayCommand UpdateCommand => _updateCommand ?? (_updateCommand = new RelayCommand(OnUpdate));

        /// <summary>
        /// The backing field is created on the first access to UpdateCommand, so each panel reuses
        /// one command instance after that.
        /// </summary>
        private RelayCommand _updateCommand;

        /// <summary>Identifies the update request event.</summary>
        public event EventHandler UpdateRequest
        {
            // These explicit accessors keep the handlers in a private field, so RaiseUpdateRequest
            // can invoke that field directly.
            add => _updateRequest += value;
            remove => _updateRequest -= value;
        }

        private EventHandler _updateRequest;

        static KBPanel()
        {
            // Without this override the control would use the Control default style key and would
            // not pick up a theme style defined for KBPanel.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(KBPanel), new FrameworkPropertyMetadata(typeof(KBPanel)));
        }

        /// <summary>Populates the specified articles.</summary>
        /// <param name="articles">The articles.</param>
        public void Populate(KBArticle[] articles)
        {
            // An empty array is accepted and produces an empty, collapsed panel. Only null is
            // rejected.
            if (articles == null)
                throw new ArgumentNullException(nameof(articles));

            var l = new List<ButtonDropDown>();
            foreach (var a in articles)
            {
                // The buttons keep the order of the input. For example, articles with permalink
                // ids 12 and 40 give two buttons whose parameters are 12 and 40.
                l.Add(CreateArticleButton(a.Title, a.PermalinkId));
            }

            ItemsSource = l.ToArray();
            // For example, three articles leave the panel visible with three buttons, while zero
            // articles collapse it.
            Visibility = l.Any() ? Visibility.Visible : Visibility.Collapsed;
        }

        private static ButtonDropDown CreateArticleButton(string title, int permalinkId)
        {
            // The navigation service is resolved from the locator once for each button, so every
            // button shares whatever HelpCommand that service returns.
            return new ButtonDropDown()
            {
                Header = title,
                Padding = new Thickness(4, 0, 0, 0),
                Command = Locator.Instance.GetInstance<INavigation>().HelpCommand,
                CommandParameter = permalinkId,
                Style = UIHelper.GetStyle(AppStyle.RibbonMenuItem)
            };
        }

        /// <summary>
        /// The command parameter is ignored. Executing the command only raises the event.
        /// </summary>
        private void OnUpdate(object parameter)
        {
            RaiseUpdateRequest();
        }

        private void RaiseUpdateRequest()
        {
            // When there are no subscribers the field is null, and raising the event does nothing.
            _updateRequest?.Invoke(this, EventArgs.Empty);
        }
    }
}
