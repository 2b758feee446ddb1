/*
 * Pairs the latest published version string with whether it is newer than this build.
 */
namespace Launcher.Components
{
    public class AppVersion
    {
        public string Value { get; set; } = string.Empty;

        public bool NewVersionAvailable { get; set; }
    }
}
