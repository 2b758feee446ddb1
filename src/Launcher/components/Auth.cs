/*
 * Resolves the signed-in account from the stored auth key and passes it to the main window's
 * session, or passes null for a guest. Logging out erases the key and passes null.
 */
using System.Net.Http;
using Launcher.Entities;
using Newtonsoft.Json;

namespace Launcher.Components
{
    public static class Auth
    {
        public static async void GetSession()
        {
            Account? account = null;
            string authKey = Config.GetSetting("AUTH_KEY").Value;

            // An empty key skips the request, so the window receives a null account.
            if (authKey.Length != 0)
            {
                try
                {
                    using (HttpClient client = new HttpClient())
                    {
                        HttpResponseMessage response = await client.GetAsync(GLOBALS.CallAPI("GetLauncherSession", authKey));
                        response.EnsureSuccessStatusCode();

                        account = JsonConvert.DeserializeObject<Account>(await response.Content.ReadAsStringAsync());
                    }
                }
                catch
                {
                    //refused or unreachable: the guest.
                }
            }

            MainWindow.Instance.FlushSession(account);
        }

        public static void Logout()
        {
            // Blanking the key makes the next session lookup skip the server.
            Config.SetSetting("AUTH_KEY", "");
            MainWindow.Instance.FlushSession(null);
        }
    }
}
