using System;

namespace BurningStudioProgress
{
    /** @brief Central Building Stone to control all the kewl stuff. */
    public static class Codeman
    {
        /** The current version state */
        public static VersionStates VersionState = VersionStates.Unstable;

        /** The product number. Keep this as a String without dots. Example: "103" with 10.3.3. EMPTY "" for private products! */
        public static string ProductNumber = "0";

        /** Filesystem object name (maybe alphanumeric and upper/lower case. no space) */
        public static string ObjectName = "BurningStudioProgress";

        /** Module Name that is say DLL filename */
        public static string ModuleName = "BurningStudioProgress";

        /** A very short version String. Eg '10.3.3' or '0.1 BETA'. This is the human readable *-usally marketing- version String! */
        public static string VersionShort = "0.0.0";

        /** A long version String. Eg '10.3.3.12 (1234)' This is version of the main EXE! */
        public static string VersionLong = "0.0.0.0 (0)";

        /** An update version String. This version has to be shown in the updater! */
        public static string UpdateVersionShort = "0.0.0";

        /** @brief A very short version string. Eg '10.3.3' or '0.1 BETA'. This is the human readable *-usally marketing- version String! */
        public static string DisplayVersionShort = "0.0.0";

        /** @brief A long version String. Eg '10.3.3.12 (1234)'. This is version of the main EXE! */
        public static string DisplayVersionLong = "0.0.0.0 (0)";

        /** Windows Registry Key String... */
        public static string WindowsRegistryKey = "Software\\Pelmerel\\Pelmerel BurningStudio Progress";

        /** Windows Registry Key String */
        public static string WindowsRegistryKeyNoSoftware = "Pelmerel\\Pelmerel BurningStudio Progress";

        /** Application Name */
        public static string ApplicationName = "Pelmerel BurningStudio Progress";

        /** Application Name without Spaces */
        public static string ApplicationNameNoSpace = "PelmerelBurningStudioProgress";

        /** Application copyright string */
        public static string ApplicationCopyright = "Copyright (C) 2008-2015 Pelmerel Technology GmbH Co. KG";

        /** Company name */
        public static string ApplicationCompany = "Pelmerel";

        /// <summary>
        /// Ordered from least to most mature release state, so the numeric value of Stable is the
        /// highest. Adding a state keeps this order only when it is inserted in its place.
        /// </summary>
        public enum VersionStates
        {
            /// <summary>
            /// Default of VersionState, so a build that does not set it reports itself as unstable.
            /// </summary>
            Unstable,
            Alpha,
            Beta,
            /// <summary>
            /// Release candidates are separate members rather than a number, so a fourth candidate
            /// needs a new member.
            /// </summary>
            RC1,
            RC2,
            RC3,
            Stable
        }

        /** This is for central definition of used feature flags in a product. */
        public static class Features
        {
            /// <summary>
            /// Flag names are dotted lowercase strings; code compares against this exact text, so
            /// renaming it changes every check of the flag.
            /// </summary>
            public static string BS_COMPACT_DATA = "bs.compact.data";
        }
    }
}
