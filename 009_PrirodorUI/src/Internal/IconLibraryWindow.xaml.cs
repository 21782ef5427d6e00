/*
 * Fills a list box with every VectorIcon value, sorted by name, and shows the selected icon in the
 * image control.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Prirodor.Base.UI;
using Common;

namespace Prirodor.UI.Internal
{
    /// <summary>
    /// Окно браузера графических иконок проекта
    /// </summary>
    public partial class IconLibraryWindow : Window
    {
        public IconLibraryWindow()
        {
            InitializeComponent();

            foreach (var icon in EnumHelper.GetAllValues<VectorIcon>().OrderBy(i => i.ToString()))
            {
                _listBox.Items.Add(icon);
            }
        }

        public static void Open()
        {
            // The main window owns this window, so it stays above the main window.
            new IconLibraryWindow
            {
                Owner = Application.Current.MainWindow
            }.Show();
        }

        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Unboxing throws if the selected item is not a VectorIcon, for example when it is
                // null; the catch shows a message box instead.
                var icon = (VectorIcon) ((ListBox) sender).SelectedItem;
                _image.Icon = icon;
            }
            catch
            {
                MessageBox.Show("Не удалось открыть иконку", "Ошибка", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
    }
}
