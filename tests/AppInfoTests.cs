/*
 * Checks that AppInfo accepts exactly two arguments, a numeric parent process id and a registry
 * key, and rejects anything else.
 */
namespace BurningStudioProgress.Tests {
    using BurningStudioProgress.classes;
    using Xunit;

    public class AppInfoTests {
        [Fact]
        public void ProcessArgumentsTakesExactlyAParentProcessIdAndARegistryKey() {
            AppInfo appInfo = AppInfo.Instance;

            Assert.True(appInfo.ProcessArguments(new[] { "4711", @"Software\Test\Progress" }));
            Assert.Equal(4711, appInfo.ParentProcessId);
            Assert.Equal(@"Software\Test\Progress", appInfo.RegistryKey);

            // Rejected cases are no arguments, too few, too many, and a process id that is not a
            // number.
            Assert.False(appInfo.ProcessArguments(new string[0]));
            Assert.False(appInfo.ProcessArguments(new[] { "4711" }));
            Assert.False(appInfo.ProcessArguments(new[] { "4711", @"Software\Test\Progress", "extra" }));
            Assert.False(appInfo.ProcessArguments(new[] { "12ab", @"Software\Test\Progress" }));
        }
    }
}
