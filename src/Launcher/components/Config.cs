/*
 * Persists launcher settings as a flat string-to-string JSON map in the local data directory, and
 * asks the server whether a newer launcher version exists. Each read reparses the whole file and
 * each write rewrites all of it, so nothing is cached and a value set by one call is seen by the
 * next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Launcher.Components
{
    public static class Config
    {
        private static string SettingsFile => Path.Combine(GLOBALS.LOCAL_DATA_DIRECTORY, "settings.json");

        public static KeyValuePair<string, string> GetSetting(string name)
        {
            Dictionary<string, string> settings = ReadSettings();

            // A missing key yields an empty string rather than an error, and callers test for it
            // with Length.
            return new KeyValuePair<string, string>(name, settings.TryGetValue(name, out string? value) ? value : "");
        }

        public static void SetSetting(string name, string value)
        {
            Dictionary<string, string> settings = ReadSettings();
            settings[name] = value;

            // The directory is created on first write, because a missing file only reads as an
            // empty map.
            Directory.CreateDirectory(GLOBALS.LOCAL_DATA_DIRECTORY);
            File.WriteAllText(SettingsFile, JsonConvert.SerializeObject(settings, Formatting.Indented));
        }

        private static Dictionary<string, string> ReadSettings()
        {
            if (!File.Exists(SettingsFile))
            {
                return new Dictionary<string, string>();
            }

            return JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(SettingsFile)) ?? new Dictionary<string, string>();
        }

        public static bool toBool(string value)
        {
            // Any value other than a case-insensitive "true", including an empty one, gives false.
            return bool.TryParse(value, out bool result) && result;
        }

        public static long toLong(string value)
        {
            // Empty or unparseable text gives 0.
            return long.TryParse(value, out long result) ? result : 0;
        }

        public static async Task<AppVersion?> NewUpdateAvailable()
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    HttpResponseMessage response = await client.GetAsync(GLOBALS.CallAPI("GetLauncherVersion", ""));
                    response.EnsureSuccessStatusCode();

                    string latest = JsonConvert.DeserializeObject<string>(await response.Content.ReadAsStringAsync()) ?? "";
                    // Version compares part by part numerically, so "1.2.10" beats "1.2.9". A
                    // malformed string throws here and the method returns null.
                    return new AppVersion
                    {
                        Value = latest,
                        NewVersionAvailable = new Version(latest) > new Version(GLOBALS.APP_VERSION)
                    };
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
