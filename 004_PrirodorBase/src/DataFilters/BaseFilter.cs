/*
 * Provides the common WPF control base for data filters. Subclasses pass their FilterType through
 * the protected constructor and override Pass, Serialize and Deserialize, which otherwise throw.
 * Static dependency-property callbacks forward changes of Data and the shared Property into
 * virtual hooks that subclasses can override. Subclasses raise FilterChanged through
 * OnFilterChanged when their criteria change. IsEmpty starts true and only subclasses can set it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Prirodor.API.Export;
using Common;

namespace Prirodor.Base.DataFilters
{
    public class BaseFilter : Control, INotifyPropertyChanged
    {
        private readonly FilterType m_type;

        /// <summary>
        /// Reads the shared Property value; the 'as' cast yields null when it is unset or holds
        /// something other than an ExportProperty.
        /// </summary>
        [Browsable(false)]
        protected ExportProperty Property => GetValue( PropertyProperty ) as ExportProperty;

        /// <summary>
        /// Reuses the Property dependency property registered on FilterDefinition instead of
        /// registering a new one, so both types share one identifier; the metadata added here makes
        /// changes on a BaseFilter call OnPropertyChanged.
        /// </summary>
        public static readonly DependencyProperty PropertyProperty =
            FilterDefinition.PropertyProperty.AddOwner( typeof(BaseFilter),
                new PropertyMetadata( OnPropertyChanged )
            );

        public bool IsEmpty
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return (bool) GetValue( IsEmptyProperty ); }

            [MethodImpl( MethodImplOptions.NoInlining )]
            protected set { SetValue( IsEmptyProperty, value ); }
        }

        /// <summary>
        /// Defaults to true, so a filter counts as empty until a subclass clears it.
        /// </summary>
        public static readonly DependencyProperty IsEmptyProperty =
            DependencyProperty.Register( "IsEmpty", typeof(bool), typeof(BaseFilter), new PropertyMetadata( true ) );

        public IEnumerable Data => GetValue( DataProperty ) as IEnumerable;

        /// <summary>
        /// Each change to Data runs the static OnDataChanged callback, which forwards to the
        /// virtual hook of the same name.
        /// </summary>
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register( "Data", typeof(IEnumerable), typeof(BaseFilter),
                new FrameworkPropertyMetadata( OnDataChanged )
            );

        public FilterType FilterType => m_type;

        /// <summary>
        /// Built once when the type is first used and shared by every filter instance.
        /// </summary>
        public static readonly IEnumerable CompareOperatorSource = EnumDescription<CompareOperator>.Generate( false );

        [MethodImpl( MethodImplOptions.NoInlining )]
        protected BaseFilter( FilterType filterType )
        {
            m_type = filterType;
            // Keeps the filter control itself out of keyboard focus.
            Focusable = false;
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public virtual bool Pass( object item )
        {
            // Subclasses must override this; on a type that does not, calling it throws
            // NotSupportedException.
            throw new NotSupportedException();
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public virtual void Serialize( DataFilterProperties obj )
        {
            // Same rule as Pass: saving a filter needs an override.
            throw new NotSupportedException();
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public virtual void Deserialize( DataFilterProperties obj )
        {
            throw new NotSupportedException();
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        internal virtual void UpdateSource( FilterManager manager )
        {
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        protected virtual void OnFilterChanged()
        {
            // The null-conditional call means nothing happens when no handler is attached.
            FilterChanged?.Invoke( this, EventArgs.Empty );
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        private static void OnDataChanged( DependencyObject c, DependencyPropertyChangedEventArgs d )
        {
            ((BaseFilter) c).OnDataChanged();
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        protected virtual void OnDataChanged()
        {
        }

        /// <summary>
        /// The cast holds because this callback is only attached through metadata added for
        /// BaseFilter and its subclasses.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        private static void OnPropertyChanged( DependencyObject c, DependencyPropertyChangedEventArgs d )
        {
            ((BaseFilter) c).OnPropertyChanged();
        }

        public event EventHandler FilterChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        [MethodImpl( MethodImplOptions.NoInlining )]
        protected void OnPropertyChanged<T>( Expression<Func<T>> selectorExpression )
        {
            // Uses the name ReflectionHelper.GetPropertyName extracts from the selector
            // expression, so callers avoid string literals for property names.
            PropertyChanged?.Invoke( this, new PropertyChangedEventArgs( ReflectionHelper.GetPropertyName( selectorExpression ) ) );
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        protected virtual void OnPropertyChanged()
        {
        }
    }
}
