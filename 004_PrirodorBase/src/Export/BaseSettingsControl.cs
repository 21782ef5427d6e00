using System.Windows;
using System.Windows.Controls;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Common;

namespace Prirodor.Base.Export
{
    /// <summary>
    /// Базовый элемент управления настройками формата.
    /// </summary>
    public abstract class BaseSettingsControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Настройки.
        /// </summary>
        public static readonly DependencyProperty SettingsProperty = DependencyProperty.Register(@"Settings", typeof(ExportFormatSettings), typeof(BaseSettingsControl), new PropertyMetadata(
            (c, d) => ((BaseSettingsControl)c).SettingsPropertyChanged()));

        /// <summary>
        /// Настройки.
        /// </summary>
        public ExportFormatSettings Settings { [MethodImpl(MethodImplOptions.NoInlining)] get => this.GetValue(SettingsProperty) as ExportFormatSettings; [MethodImpl(MethodImplOptions.NoInlining)] set => this.SetValue(SettingsProperty, value); }

        /// <summary>
        /// Формат настроек.
        /// </summary>
        public abstract ExportFormat Format { get; }

        /// <summary>
        /// Обработка изменения настроек.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void SettingsPropertyChanged() { }

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Вызывает уведомление об изменении свойства.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Null-conditional invoke makes raising the event a no-op when nothing is subscribed.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Вызывает уведомление об изменении свойства.
        /// </summary>
        /// <typeparam name="T">Тип значения свойства.</typeparam>
        /// <param name="selectorExpression">Выражение, вовзращающее свойство.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnPropertyChanged<T>(System.Linq.Expressions.Expression<System.Func<T>> selectorExpression)
        {
            // The expression form takes the property name from the selector, so renaming the
            // property keeps the notification in step.
            this.OnPropertyChanged(ReflectionHelper.GetPropertyName(selectorExpression));
        }
    }
}
