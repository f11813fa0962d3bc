namespace SytaNor.Framework.Utility.Misc
{
    /// <summary>
    /// The window messages of a key press that the forms' key handlers react to.
    /// </summary>
    public class BrowserKeyDownHook
    {
        public const int WM_KEYDOWN = 0x0100;
        public const int WM_SYSKEYDOWN = 0x0104;
    }
}
