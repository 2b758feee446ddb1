/*
 * Keeps the launcher's shared addresses and helpers. The API base address and the game server
 * address can each be overridden by an environment variable. The local data folder is a plain
 * static that can be reassigned, and changing it affects every caller in the process. The helpers
 * build API request addresses and form bodies, format byte counts for display, and turn image
 * bytes into a frozen WPF image.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Launcher.Components
{
    public static class GLOBALS
    {
        public const string APP_VERSION = "1.0.0.3";

        public static readonly string ROOT_PATH = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// This field is assignable, unlike ROOT_PATH, and SettingsTests points it at a temporary
        /// folder.
        /// </summary>
        public static string LOCAL_DATA_DIRECTORY = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BraleNix");

        public static string API_URL = Environment.GetEnvironmentVariable("LAUNCHER_API_URL") ?? "https://bralenix.example/api/";

        public static string SERVER_ADDRESS = Environment.GetEnvironmentVariable("LAUNCHER_SERVER_ADDRESS") ?? "203.0.113.10";

        public static string CallAPI(string method, string parameter)
        {
            // An empty parameter means no query string at all, so CallAPI("GetOnlinePlayers", "")
            // gives just API_URL followed by the method name.
            return CallAPI(method, parameter.Length == 0 ? new List<string>() : new List<string>() { parameter });
        }

        public static string CallAPI(string method, List<string> parameters)
        {
            // Every parameter is escaped and sent under the same key p, in order, so the receiver
            // reads the values by position; DownloadFile with ["a b.png"] gives API_URL +
            // "DownloadFile?p=a%20b.png".
            return API_URL + method + (parameters.Count == 0 ? "" : "?" + string.Join("&", parameters.Select(p => "p=" + Uri.EscapeDataString(p))));
        }

        // Passwords and emails go in the request's body, not in its address.
        public static FormUrlEncodedContent PostParameters(List<string> parameters)
        {
            // Repeats the key p for each value in order, matching the query form built by CallAPI,
            // while the form content does the escaping.
            return new FormUrlEncodedContent(parameters.Select(p => new KeyValuePair<string, string>("p", p)));
        }

        public static string SizeText(long bytes)
        {
            string[] units = { "B", "KB", "MB", "GB" };
            double size = bytes;
            int unit = 0;

            // Divides by 1024 until the size is below 1024 or the unit reaches GB, so 1536 gives
            // 1.5 KB and five terabytes stay at 5120 GB.
            while (size >= 1024 && unit < units.Length - 1)
            {
                size /= 1024;
                unit++;
            }

            // Invariant culture keeps a dot as the decimal sign, and "0.#" shows at most one
            // decimal and drops a zero one, so 1024 gives "1 KB".
            return size.ToString("0.#", CultureInfo.InvariantCulture) + " " + units[unit];
        }

        public static ImageSource? LoadImage(byte[]? imageData)
        {
            if (imageData == null || imageData.Length == 0)
            {
                return null;
            }

            BitmapImage image = new BitmapImage();
            using (MemoryStream stream = new MemoryStream(imageData))
            {
                image.BeginInit();
                // OnLoad decodes the whole image during EndInit, which lets the stream be disposed
                // right after; Freeze then makes the image usable from other threads.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
            }
            image.Freeze();

            return image;
        }

        public static string Base64Encode(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }
    }
}
