namespace Common
{
    /// <summary>
    /// Represents the method that will handle an event which raised when the network access state changed.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">An <see cref="NetworkStatusChangedArgs"/> object that contains the event data.</param>
    public delegate void NetworkStatusChangedHandler(object sender, NetworkStatusChangedArgs e);
}
