namespace Keysight.Wfe.Common
{
    /// <summary>
    /// Window messages that the custom controls look for in WndProc.
    /// </summary>
    public enum Msg
    {
        WM_LBUTTONDOWN = 0x0201,
        WM_MOUSEWHEEL = 0x020A
    }
}
