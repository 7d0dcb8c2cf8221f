namespace Obrotro.DesktopViewer.PrefUI.BrandingHelperUI
{
    /// <summary>
    /// The product name shown to the user.
    /// </summary>
    public static class BrandingHelperUI
    {
        public static string BrandName => Properties.Resources.BrandName;
    }
}
