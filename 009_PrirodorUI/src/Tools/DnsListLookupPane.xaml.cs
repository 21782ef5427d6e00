/*
 * Gets a DNS list lookup worker from the service locator, makes it the pane's data context and
 * connects it to the URL text box once the markup is loaded. Arguments sent to the pane become the
 * worker's parameter and trigger its start command. Closing the pane runs the stop command on the
 * same worker.
 */
using Prirodor.Base.Model;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Web;
using Common.WPF;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows;
using ContentPane = Prirodor.Base.Model.ContentPane;
using Locator = Common.Locator;

namespace Prirodor.UI.Tools
{
    public partial class DnsListLookupPane : ContentPane
    {
        public static readonly DependencyProperty SelectedItemProperty;

        /// <summary>
        /// Resolved once in the constructor and kept for the life of the pane; every later call
        /// goes through this one instance.
        /// </summary>
        private readonly IDnsListLookupWorker _worker;

        [SuppressMessage("csharpsquid", "S2376", Justification = "Pending")]
        public DnsListLookupResult SelectedItem
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue(SelectedItemProperty) as DnsListLookupResult; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue(SelectedItemProperty, value); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static DnsListLookupPane()
        {
            // Registered without metadata, so the default is null; the getter uses an as-cast, so
            // a stored value of another type reads back as null.
            SelectedItemProperty = DependencyProperty.Register(nameof(SelectedItem), typeof(DnsListLookupResult), typeof(DnsListLookupPane));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DnsListLookupPane()
        {
            _worker = Locator.Instance.GetInstance<IDnsListLookupWorker>();
            // Assigned before InitializeComponent, so bindings in the markup see the worker from
            // the start.
            DataContext = _worker;

            InitializeComponent();
            // Must come after InitializeComponent, because _urlTextBox is created only when the
            // markup loads.
            _worker.Connect(_urlTextBox);
            base.Padding = new Thickness(0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnReceiveArguments(params object[] args)
        {
            // Only the first argument is used, converted with ToString; an empty args array or a
            // null first element throws here.
            _worker.Parameter = args[0].ToString();

            // The parameter is set before the start command is handed over, so the lookup sees the
            // new value.
            WpfHelper.ExecuteIfCan(_worker.StartCommand);
        }

        /// <summary>
        /// 关闭前被触发。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Panel_Closing(object sender, NodeClosingEventArgs e)
        {
            // The event args are unused, so closing goes ahead after the stop command is handed
            // over.
            WpfHelper.ExecuteIfCan(_worker.StopCommand);
        }
    }
}
