/*
 * A user control that exposes BulkMode, IsBusy and a Node as dependency properties for its markup
 * and its parent to bind to. BulkMode binds two-way by default, so a parent binding to it gets the
 * switch's changes pushed back without setting Mode=TwoWay.
 */
using Prirodor.Base.Model;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace Prirodor.UI.Tools
{
    public partial class ToolModeSwitch : UserControl
    {
        public static readonly DependencyProperty BulkModeProperty;
        public static readonly DependencyProperty IsBusyProperty;
        /// <summary>
        /// Registered without metadata, so the default is null; the getter's as-cast also turns a
        /// value of another type into null.
        /// </summary>
        public static readonly DependencyProperty NodeProperty;

        public Boolean BulkMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (Boolean)GetValue(BulkModeProperty); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue(BulkModeProperty, value); }
        }

        public Boolean IsBusy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (Boolean)GetValue(IsBusyProperty); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue(IsBusyProperty, value); }
        }

        [SuppressMessage("csharpsquid", "S2376", Justification = "Pending")]
        public Node Node
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue(NodeProperty) as Node; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue(NodeProperty, value); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ToolModeSwitch()
        {
            BulkModeProperty = DependencyProperty.Register(nameof(BulkMode), typeof(bool), typeof(ToolModeSwitch),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
            // No metadata is given, so IsBusy defaults to false and binds one-way unless the
            // binding says otherwise.
            IsBusyProperty = DependencyProperty.Register(nameof(IsBusy), typeof(bool), typeof(ToolModeSwitch));
            NodeProperty = DependencyProperty.Register(nameof(Node), typeof(Node), typeof(ToolModeSwitch));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ToolModeSwitch()
        {
            // Only loads the markup; this class wires no handlers in code.
            InitializeComponent();
        }
    }
}
