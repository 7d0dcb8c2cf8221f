namespace Obrotro.DesktopViewer.PrefUI
{
    /// <summary>
    /// The messages the message mode shows; the number is the MessageId switch.
    /// </summary>
    public enum MessageBoxType
    {
        DeviceAttachFailure,
        DeviceReleaseFailure
    }
}
