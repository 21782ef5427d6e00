using DevComponents.WPF.Controls;
using Xunit;

namespace Prirodor.Base.Tests
{
    // A text box's handlers run as one group (AdvTextBox: mask, then auto-complete): a handler with
    // nothing to say, here one with no mask, must not undo the coercion of the handler before it.
    public class PreviewTextChangeTests
    {
        [Fact]
        public void GroupKeepsEarlierCoercionWhenLaterHandlerReturnsDefault()
        {
            var masked = new MaskedTextChangeHandler();
            masked.SetValue(MaskedTextChangeHandler.MaskProperty, "000");
            var group = new PreviewTextChangeHandlerGroup();
            group.Handlers.Add(masked);
            group.Handlers.Add(new MaskedTextChangeHandler());

            var response = group.PreviewTextInput("1", "", 0, 0);

            Assert.Equal(PreviewTextChangeAction.Coerce, response.Action);
            Assert.Equal("1__", response.CoerceTextInfo.Text);
        }
    }
}
