using System;
using Prirodor.Base.Model;
using Xunit;

namespace Prirodor.Base.Tests
{
    // The pane history: after the current pane closes, going back and opening another pane
    // keeps the history working.
    public class NavigationTests
    {
        private sealed class Pane : IClosed
        {
            public event EventHandler Closed;

            public void Close()
            {
                Closed?.Invoke(this, EventArgs.Empty);
            }
        }

        private sealed class Manager : BaseNavigationManager<Pane>
        {
        }

        [Fact]
        public void AddChangeAfterCurrentClosedAndGoBack()
        {
            var manager = new Manager();
            var first = new Pane();
            var second = new Pane();
            manager.AddChange(first);
            manager.AddChange(second);

            second.Close();
            manager.GoBack();
            manager.AddChange(new Pane());

            Assert.Equal(new[] { first }, manager.BackHistory);
            Assert.False(manager.CanGoForward);
        }
    }
}
