/*
 * Runs a small always-on-top window that a parent process drives with custom window messages,
 * which set the progress value and type on the disc control. The window restores its position from
 * the registry key given on the command line, falls back to a default corner when that position is
 * on no screen, and writes the position back when it closes. A timer checks for the parent process
 * and shuts the app down once that process is gone.
 */
namespace BurningStudioProgress {
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using BurningStudioProgress.classes;
    using BurningStudioProgress.interfaces;

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : ChromelessWindow {
        
        public MainWindow() {
            InitializeComponent();
            // Init sets Resizable to true, so it has to run before the line below turns resizing
            // off.
            Init();

            Topmost = true;
            ShowInTaskbar = false;
            Resizable = false;
            Closing += MainWindow_Closing;
            loadWindowState();

            System.Windows.Threading.DispatcherTimer dispatcherTimer = new System.Windows.Threading.DispatcherTimer();
            dispatcherTimer.Tick += checkForParentProcessTimer;
            dispatcherTimer.Interval = TimeSpan.FromMilliseconds(250);
            // Checks every 250 ms, so the window closes within about a quarter second of the
            // parent exiting.
            dispatcherTimer.Start();
        }

        private void MainWindow_Closing(object sender, CancelEventArgs e) {
            saveWindowState();
        }

        private double getDpiScalingFactor() {
            return DpiScaleX;
        }

        /// <summary>
        /// The stored point is in device-independent units. It is scaled to pixels for the screen
        /// test and set back in device-independent units. Falls back to 20,20 when the stored
        /// point lies on no current screen or reading the registry fails.
        /// </summary>
        private void loadWindowState() {
            Boolean isOnScreen       = false;
            Int32   topValue         = 0;
            Int32   leftValue        = 0;
            double  dpiScalingFactor = getDpiScalingFactor();

            try {
                IValueStore regStore = new RegistyValueStore(AppInfo.Instance.RegistryKey);

                // The "x" value holds Top and "y" holds Left, matching how saveWindowState writes
                // them. Both are scaled to pixels because Screen bounds are in pixels; e.g. at
                // scale 1.5 a stored 100 becomes 150 for the test.
                topValue  = (Int32)(regStore.ReadInt("x", 20) * dpiScalingFactor);
                leftValue = (Int32)(regStore.ReadInt("y", 20) * dpiScalingFactor);

                System.Windows.Forms.Screen[] screens = System.Windows.Forms.Screen.AllScreens;
                // Only the top-left corner is tested, so the window counts as visible when that
                // single point lies on any screen.
                if (screens.Any(screen => screen.Bounds.Contains(leftValue, topValue))) {
                    isOnScreen = true;
                }
            } catch (Exception) { }

            if (!isOnScreen) {
                topValue = (Int32)(20.0 * dpiScalingFactor);
                leftValue = (Int32)(20.0 * dpiScalingFactor);
            }

            // Dividing by the same factor returns to device-independent units; the Int32 round
            // trip can drop a fraction of a unit.
            this.Top = topValue / dpiScalingFactor;
            this.Left = leftValue / dpiScalingFactor;
        }

        private void saveWindowState() {
            IValueStore regStore = new RegistyValueStore(AppInfo.Instance.RegistryKey);
            // The casts cut off any fraction of the position, and the chained call works because
            // StoreInt returns the store.
            regStore.StoreInt("x", (Int32)Top).StoreInt("y", (Int32)Left);
        }

        private void checkForParentProcessTimer(object sender, EventArgs e) {
            try {
                // GetProcessById throws ArgumentException when no process with that id is running,
                // which shuts the app down.
                System.Diagnostics.Process.GetProcessById(AppInfo.Instance.ParentProcessId);
            } catch (ArgumentException) {
                Application.Current.Shutdown();
            }
        }

        protected override void OnSourceInitialized(EventArgs e) {
            base.OnSourceInitialized(e);

            // The window handle exists only from this point, so the hook is added here and not in
            // the constructor.
            var source = PresentationSource.FromVisual(this) as System.Windows.Interop.HwndSource;
            if(source != null) {
                source.AddHook(WndMessageHook);
            }
        }

        /// <summary>
        /// Answers the custom messages defined in Constants and leaves others unhandled. An
        /// exception in any case returns zero, so it does not propagate out of the hook.
        /// </summary>
        private System.IntPtr WndMessageHook(System.IntPtr hwnd, Int32 msg, System.IntPtr wParam, System.IntPtr lParam, ref bool handled) {
            try {
                switch (msg) {
                    case Constants.WM_USER_TERMINATE: {
                            Application.Current.Shutdown();
                            handled = true;
                            return IntPtr.Zero;
                        }
                    case Constants.WM_USER_TEST_HANDLE: {
                            handled = true;
                            // Replies with SECURITY_VALUE so a sender can confirm the handle
                            // belongs to this window.
                            return new IntPtr(Constants.SECURITY_VALUE);
                        }
                    case Constants.WM_USER_PROGRESS: {
                            // lParam carries the percentage, which the disc shows as text and as a
                            // share of its ring.
                            disc.Progress = lParam.ToInt32();
                            handled = true;
                            return IntPtr.Zero;
                        }
                    case Constants.WM_USER_PROGRESS_TYPE: {
                            // Values outside the enum are passed through unchanged, and the disc
                            // then keeps its current background.
                            disc.ProgressType = (Constants.ProgressType)lParam.ToInt32();
                            return IntPtr.Zero;
                        }
                    default: {
                            return IntPtr.Zero;
                        }
                }
            } catch (Exception) {
                return IntPtr.Zero;
            }
        }

        private void CloseButton_MouseDown(object sender, MouseButtonEventArgs e) {
            Application.Current.Shutdown();
        }
    }
}
