/*
 * A WPF templated control for a single token that tracks an EditMode flag and reports what the
 * user wants through the Remove, Canceled and Confirmed events instead of changing data itself. A
 * double-click enters edit mode, and the context menu built in OnApplyTemplate toggles it or asks
 * for removal. The template's delete button also raises Remove. Losing keyboard focus while the
 * mouse is outside ends edit mode and requests removal when the DataContext has no text. Enter
 * confirms and Escape cancels.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Prirodor.Base.UI;
using Common.Res;
using CommonServiceLocator;

namespace Prirodor.Base.Controls {
  [TemplatePart(Name = "PART_EditPresenter", Type = typeof(ContentPresenter))]
  [TemplatePart(Name = "PART_ReadonlyPresenter", Type = typeof(ContentPresenter))]
  [TemplatePart(Name = "PART_DeleteButton", Type = typeof(ImageButton))]
  public class TokenControl : Control {
    /// <summary>
    /// Registered without metadata, so it defaults to false and has no change callback.
    /// </summary>
    public static readonly DependencyProperty EditModeProperty = DependencyProperty.Register(nameof(EditMode), typeof(bool), typeof(TokenControl));
    /// <summary>
    /// Both template properties share OnItemTemplatePropertyChanged, whose body is empty, so
    /// changing a template runs no code in this class.
    /// </summary>
    public static readonly DependencyProperty EditItemTemplateProperty = DependencyProperty.Register(nameof(EditItemTemplate), typeof(DataTemplate), typeof(TokenControl), new FrameworkPropertyMetadata(null,OnItemTemplatePropertyChanged));
    public static readonly DependencyProperty ReadonlyItemTemplateProperty = DependencyProperty.Register(nameof(ReadonlyItemTemplate), typeof(DataTemplate), typeof(TokenControl), new FrameworkPropertyMetadata(null,OnItemTemplatePropertyChanged));

    private ImageButton _deleteButton;
    private MenuItem _editMenuItem;
    private MenuItem _deleteMenuItem;

    public bool EditMode {
      get { return (bool)GetValue(EditModeProperty); }
      set { SetValue(EditModeProperty, value); }
    }

    public DataTemplate EditItemTemplate {
      get { return (DataTemplate)GetValue(EditItemTemplateProperty); }
      set { SetValue(EditItemTemplateProperty, value); }
    }

    public DataTemplate ReadonlyItemTemplate {
      get { return (DataTemplate)GetValue(ReadonlyItemTemplateProperty); }
      set { SetValue(ReadonlyItemTemplateProperty, value); }
    }

    public event EventHandler Remove;
    public event EventHandler Canceled;
    public event EventHandler Confirmed;

    static TokenControl() {
      // Makes WPF look up a default style keyed by TokenControl rather than the style of the base
      // Control.
      FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TokenControl), new FrameworkPropertyMetadata(typeof(TokenControl)));
    }

    public TokenControl() {
      PreviewMouseDoubleClick += OnPreviewMouseDoubleClick;
    }



    public override void OnApplyTemplate() {
      base.OnApplyTemplate();
      // The template must supply PART_DeleteButton as an ImageButton, or the cast or the
      // subscription throws.
      _deleteButton = (ImageButton)GetTemplateChild("PART_DeleteButton");
      _deleteButton.PreviewMouseClick += DeleteButtonOnPreviewMouseClick;

      _editMenuItem = new MenuItem {
        Icon = VectorIcons.ToImage(VectorIcon.Edit, VectorIconSize.S16), Header = CommonResources.Title_Edit
      };
      _editMenuItem.Click += EditMenuItemOnClick;
      _deleteMenuItem = new MenuItem {
        Icon = VectorIcons.ToImage(VectorIcon.Remove, VectorIconSize.S16), Header = CommonResources.Title_Remove
      };
      _deleteMenuItem.Click += DeleteMenuItemOnClick;


      // Each template application builds a fresh menu, so reapplying the template does not
      // duplicate its items.
      ContextMenu = new ContextMenu();
      ContextMenu.Items.Add(_editMenuItem);
      ContextMenu.Items.Add(_deleteMenuItem);
    }

    protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e) {
      base.OnIsKeyboardFocusWithinChanged(e);

      // Only a loss of focus counts, and only with the mouse off the control. For example, a
      // DataContext whose ToString returns "" leaves edit mode and then raises Remove.
      if ((bool)e.NewValue == false && !IsMouseOver) {
        EditMode = false;
        if (string.IsNullOrEmpty(DataContext?.ToString())) {
          OnRemove();
        }
      }
    }

    private void OnPreviewMouseDoubleClick(object sender, MouseButtonEventArgs mouseButtonEventArgs) {
      if (!EditMode) {
        EditMode = true;
        // Handling the tunnelling preview stops the first double-click from reaching child
        // elements. Once in edit mode, double-clicks pass through.
        mouseButtonEventArgs.Handled = true;
      }
    }

    protected override void OnKeyDown(KeyEventArgs e) {
      // Neither key changes EditMode or marks the event handled, so base handling and parent
      // elements still see it.
      if (e.Key == Key.Return) {
        OnConfirm();
      }
      if (e.Key == Key.Escape) {
        OnCancel();
      }
      base.OnKeyDown(e);
    }

    private void OnCancel() {
      Canceled?.Invoke(this, EventArgs.Empty);
    }

    private void OnConfirm() {
      Confirmed?.Invoke(this, EventArgs.Empty);
    }

    private void DeleteButtonOnPreviewMouseClick(object sender, RoutedEventArgs routedEventArgs) {
      OnRemove();
    }

    private void OnRemove() {
      Remove?.Invoke(this, EventArgs.Empty);
    }

    private void DeleteMenuItemOnClick(object sender, RoutedEventArgs routedEventArgs) {
      OnRemove();
    }

    private void EditMenuItemOnClick(object sender, RoutedEventArgs routedEventArgs) {
      // A toggle, so the same item both enters and leaves edit mode.
      EditMode = !EditMode;
    }

    private static void OnItemTemplatePropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
    }

  }
}
