using System;

namespace BurningStudioProgress.classes {
    public class Constants {
        // generic number to prevent other windows from talkling to the burning studio progress window
        public const Int32 SECURITY_VALUE = 0x173B0FE1;    

        /// <summary>
        /// The custom messages sit above WM_USER, so they do not collide with system messages.
        /// </summary>
        public const Int32 WM_USER = 0x0400;

        /// <summary>
        /// The reply is SECURITY_VALUE, which lets a sender confirm the handle belongs to this
        /// window.
        /// </summary>
        public const Int32 WM_USER_TEST_HANDLE = WM_USER + 100;
        public const Int32 WM_USER_TERMINATE   = WM_USER + 101;
        public const Int32 WM_USER_PROGRESS    = WM_USER + 150;
        public const Int32 WM_USER_PROGRESS_TYPE = WM_USER + 151;

        public enum ProgressType {
            PROGRESS_TYPE_ENCODING = 1,
            PROGRESS_TYPE_BURNING = 2
        };

    }
}
