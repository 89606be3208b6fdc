namespace BurningStudioProgress {
    using System.Windows;
    using BurningStudioProgress.classes;

    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application {
        protected override void OnStartup(StartupEventArgs e) {
            base.OnStartup(e);

            // Exits with code -1 unless the arguments are exactly a parent process id and a
            // registry key.
            if(!AppInfo.Instance.ProcessArguments(e.Args)) {
                // WPF still loads StartupUri after OnStartup. Cancelling that navigation keeps
                // MainWindow from being made, so Run returns -1.
                Navigating += (sender, args) => args.Cancel = true;
                Shutdown(-1);
            }
        }
    }
}
