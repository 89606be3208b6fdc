/*
 * Round-trips values through RegistyValueStore under a throwaway key below HKEY_CURRENT_USER;
 * xUnit creates a new instance for each test, so each test gets a fresh key that Dispose deletes.
 */
namespace BurningStudioProgress.Tests {
    using System;
    using BurningStudioProgress.classes;
    using BurningStudioProgress.interfaces;
    using Microsoft.Win32;
    using Xunit;

    public class RegistyValueStoreTests : IDisposable {
        private readonly String m_keyPath = @"Software\BurningStudioProgressTests\" + Guid.NewGuid().ToString("N");

        public void Dispose() {
            // Passing false stops this from throwing when a test never created the key.
            Registry.CurrentUser.DeleteSubKeyTree(m_keyPath, false);
        }

        [Fact]
        public void StoredValuesAreReadBackByAFreshStoreOnTheSameKey() {
            IValueStore store = new RegistyValueStore(m_keyPath);
            store.StoreInt("x", 300).StoreInt("y", 500).StoreString("name", "disc");

            // Because of the leading backslash, the test passes only if this form of the path
            // reaches the same key.
            IValueStore reread = new RegistyValueStore(@"\" + m_keyPath);
            Assert.Equal(300, reread.ReadInt("x", 20));
            Assert.Equal(500, reread.ReadInt("y", 20));
            Assert.Equal("disc", reread.ReadString("name", null));
        }

        [Fact]
        public void ReadIntGivesTheDefaultForAMissingValue() {
            IValueStore store = new RegistyValueStore(m_keyPath);
            Assert.Equal(20, store.ReadInt("x", 20));
        }
    }
}
