namespace Obrotro.DesktopViewer.PrefUI
{
    /// <summary>
    /// One USB device as the dialogs list it; IsChecked is its tick, or whether it is connected.
    /// </summary>
    public class DeviceDialogItem
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public bool IsChecked { get; set; }
    }
}
