namespace Prirodor.UI.Interfaces
{
  /// <summary>
  /// Checks the licence subscription at start and tells whether updates are covered by it.
  /// </summary>
  public interface ISubscriptionHelper
  {
    bool ShowSubscriptionExpired { get; }

    bool CheckSubscription();

    bool DontUpdate();

    void RemoveSubscriptionExpirationShown();
  }
}
