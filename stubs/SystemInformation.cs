// Stand-in for the SystemInformation class of the maker's own Peru library, which is not to be
// had. It holds only the member that this program calls.
namespace Peru {
    using System;
    using System.Drawing;

    public static class SystemInformation {
        /// <summary>
        /// The DPI of the given monitor as the system reports it, read from the desktop's
        /// Graphics. A process that is not per-monitor DPI aware sees the same system DPI on
        /// every monitor.
        /// </summary>
        public static Int32 GetMontiorDPI(Int32 monitor) {
            using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero)) {
                return (Int32)Math.Round(graphics.DpiX);
            }
        }
    }
}
