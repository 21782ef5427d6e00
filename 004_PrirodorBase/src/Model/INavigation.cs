/*
 * Navigation pane over Node objects. Initialize takes INodesBuilder lists, Open and GetTopNode
 * find nodes by an object tag, and Pin, Unpin and IsPinned work on nodes alongside the Pinned
 * collection. SearchText and NodeFilter are settable, and SelectedNodeChanged reports a change of
 * SelectedNode.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Prirodor.API.Analysis;
using Common.WPF;

namespace Prirodor.Base.Model
{
    public interface INavigation
    {
        Node SelectedNode { get; set; }

        bool NoNodeVisible { get; }

        string SearchText { get; set; }

        /// <summary>
        /// A Flags value, so filters combine; for example, NotEmpty | Favorite is 3.
        /// </summary>
        NodeFilters NodeFilter { get; set; }

        NavigationManager NavigationManager { get; }
        ObservableCollection<Node> TopNodes { get; }
        ObservableCollection<Node> Pinned { get; }
        IEnumerable<ISitePage> DetailedResults { get; }

        RelayCommand NavigateBackCommand { get; }
        RelayCommand NavigateForwardCommand { get; }

        RelayCommand OpenInWindowCommand { get; }
        RelayCommand OpenCommand { get; }
        RelayCommand CloseCommand { get; }
        RelayCommand ExpandCommand { get; }
        RelayCommand CollapseCommand { get; }
        RelayCommand PinCommand { get; }
        RelayCommand UnpinCommand { get; }
        RelayCommand UnpinAllCommand { get; }
        RelayCommand NextPinnedNodeCommand { get; }
        RelayCommand PreviousPinnedNodeCommand { get; }

        RelayCommand ActivateCommand { get; }
        RelayCommand SettingsCommand { get; }
        RelayCommand HelpCommand { get; }

        event EventHandler<NodeEventArgs> SelectedNodeChanged;

        void Initialize(IEnumerable<INodesBuilder> builders);

        void Open(object tag, object dataContext = null, params object[] args);

        Node GetTopNode(object tag);
        void Close(Node node);
        void Pin(Node node);
        void Unpin(Node node);
        void UnpinAll();
        Node GetNextNode(Node node);
        bool IsPinned(Node node);

        /// <summary>
        /// Keyed by both tag and dataContext, matching Open's two leading parameters; the result
        /// may be null.
        /// </summary>
        int? GetInstanceNumber(object tag, object dataContext);
    }
}
