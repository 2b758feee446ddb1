/*
 * Checks that Config writes settings to settings.json under GLOBALS.LOCAL_DATA_DIRECTORY and reads
 * them back. It also checks that toBool and toLong give false or 0 for unset or unparseable text.
 * Each test gets its own random temporary folder, which is removed afterwards with its contents.
 */
using System;
using System.IO;
using Launcher.Components;
using Xunit;

// Every test points the launcher's static GLOBALS at its own folder or server, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Launcher.Tests
{
    public class SettingsTests : IDisposable
    {
        public SettingsTests()
        {
            GLOBALS.LOCAL_DATA_DIRECTORY = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        }

        public void Dispose()
        {
            // The recursive delete throws if the folder was never created, so every test here has
            // to write at least one setting.
            Directory.Delete(GLOBALS.LOCAL_DATA_DIRECTORY, true);
        }

        [Fact]
        public void SettingIsKeptInTheSettingsFile()
        {
            Config.SetSetting("EXECUTABLE_PATH", @"C:\Games\World of Warcraft");
            Config.SetSetting("CACHE_STATUS", "True");

            Assert.True(File.Exists(Path.Combine(GLOBALS.LOCAL_DATA_DIRECTORY, "settings.json")));
            Assert.Equal(@"C:\Games\World of Warcraft", Config.GetSetting("EXECUTABLE_PATH").Value);
            Assert.Equal("True", Config.GetSetting("CACHE_STATUS").Value);
            // A key that was never set reads as an empty string, not null.
            Assert.Equal("", Config.GetSetting("AUTH_KEY").Value);
        }

        [Fact]
        public void SettingValuesAreReadAsThePagesWroteThem()
        {
            // bool?.ToString() gives "True" or "False", which is the form toBool must accept;
            // "yes" is refused.
            bool? isChecked = true;
            Config.SetSetting("AUTOCLOSE_ON_PLAY", isChecked.ToString());
            Assert.True(Config.toBool(Config.GetSetting("AUTOCLOSE_ON_PLAY").Value));
            isChecked = false;
            Config.SetSetting("AUTOCLOSE_ON_PLAY", isChecked.ToString());
            Assert.False(Config.toBool(Config.GetSetting("AUTOCLOSE_ON_PLAY").Value));
            Assert.False(Config.toBool(Config.GetSetting("CACHE_STATUS").Value));
            Assert.False(Config.toBool("yes"));

            string patchSetting = GLOBALS.Base64Encode("patch-8.mpq");
            // Patch timestamps are stored as decimal text under the Base64 form of the patch file
            // name.
            Config.SetSetting(patchSetting, 1764547200L.ToString());
            Assert.Equal(1764547200, Config.toLong(Config.GetSetting(patchSetting).Value));
            Assert.Equal(0, Config.toLong(Config.GetSetting("UNSET").Value));
            Assert.Equal(0, Config.toLong("soon"));
        }
    }
}
