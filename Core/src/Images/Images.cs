namespace Images
{
    /// <summary>
    /// The program's pictures by key; they come from Res.dll through Core.Res.Images.
    /// </summary>
    public static class Images
    {
        public static System.Drawing.Icon AppIcon => Core.Res.Images.AppIcon;

        public static System.Drawing.Image Get(string key) => Core.Res.Images.Get(key);

        public static System.Drawing.Image GetTransparent(string key) => Core.Res.Images.GetTransparent(key);
    }
}
