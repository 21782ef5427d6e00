/*
 * Shows a plain text notification; IMainWindow extends this contract.
 */
namespace Prirodor.Base.Model
{
    public interface INotificationHandler
    {
        void ShowNotification(string text);
    }
}
