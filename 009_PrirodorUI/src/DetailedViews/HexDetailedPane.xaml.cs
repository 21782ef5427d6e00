/*
 * Selects a stream position, passed as the second argument, in the hex viewer once the pane has
 * loaded.
 */
using Prirodor.API.Analysis;
using Prirodor.UI.Panes;
using System;

namespace Prirodor.UI.DetailedViews
{
    /// <summary>
    /// Interaction logic for HexDetailedPane.xaml
    /// </summary>
    public partial class HexDetailedPane
   {
      public HexDetailedPane()
      {
         InitializeComponent();
         LoadedFirstTime += OnPaneLoaded;
      }

      private void OnPaneLoaded(object sender, EventArgs e)
         => Setup();

      protected override void OnReceiveArguments(params object[] args)
      {
         // Before the first load this is skipped, and the LoadedFirstTime handler runs Setup
         // instead.
         if (FirstTimeLoaded)
            Setup();
      }

      private void Setup()
      {
         if (Arguments.Length > 1)
         {
            // The position is adjusted by the page's byte order mark length.
            var position = ((StreamPosition)Arguments[1]).Offset(Page.ByteOrderMarkLength);
            _hexViewer.Select(position);
         }
      }
   }
}
