/*
 * Keeps the parent process id and the registry path from the command line in a single, lazily
 * created instance. ProcessArguments has to succeed before either value means anything.
 */
using System;
namespace BurningStudioProgress.classes {
    class AppInfo {
        private static AppInfo _instance;

        public static AppInfo Instance {
            get {
                if(_instance == null) {
                    _instance = new AppInfo();
                }

                return _instance;
            }
        }

        private AppInfo() { }

        public Int32 ParentProcessId { get; private set; }
        public String RegistryKey { get; private set; }

        public Boolean ProcessArguments(String[] args) {
            // Exactly two arguments are accepted: the process id, then the registry path.
            if(args.Length != 2) {
                return false;
            }

            try {
                // A non-numeric or out-of-range first argument throws here and yields false, and
                // RegistryKey is then left unset.
                ParentProcessId = Int32.Parse(args[0]);
                RegistryKey = args[1];
            } catch(Exception) {
                return false;
            }

            return true;
        }
    }
}
