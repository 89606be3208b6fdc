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
                Shutdown(-1);
            }
        }
    }
}
