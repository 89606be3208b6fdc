/*
 * Reads and writes named values under one key of HKEY_CURRENT_USER, creating the key if it does
 * not exist. The store methods return the store, so calls can be chained.
 */
namespace BurningStudioProgress.classes {
    using System;
    using System.Collections.Generic;
    using BurningStudioProgress.interfaces;
    using Microsoft.Win32;

    class RegistyValueStore : IValueStore {
        private RegistryKey m_regKey;

        public RegistyValueStore(String registryPath) {
            // Removes one leading backslash, since the path is taken relative to
            // HKEY_CURRENT_USER.
            if(registryPath.StartsWith(@"\")) {
                registryPath = registryPath.Remove(0, 1);
            }
            m_regKey = Registry.CurrentUser.CreateSubKey(registryPath);
        }

        public Int32 ReadInt(String key, Int32 defValue) {
            // A missing value gives defValue, and the cast throws if the stored value is not an
            // Int32.
            return (Int32)m_regKey.GetValue(key, defValue);
        }

        public String ReadString(String key, String defValue) {
            return (String)m_regKey.GetValue(key, defValue);
        }

        public IValueStore StoreInt(String key, Int32 value) {
            // An Int32 argument is stored as a DWORD, which ReadInt can read back.
            m_regKey.SetValue(key, value);
            return this;
        }

        public IValueStore StoreString(String key, String value) {
            m_regKey.SetValue(key, value);
            return this;
        }
    }
}
