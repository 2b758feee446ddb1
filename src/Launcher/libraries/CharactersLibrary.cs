/*
 * Fetches the online player count from the GetOnlinePlayers API and expects the response body to
 * be a bare JSON integer.
 */
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Launcher.Components;

namespace Launcher.Libraries
{
    public static class CharactersLibrary
    {

        public static async Task<int> GetOnlinePlayers()
        {
            try
            {

                using (HttpClient client = new HttpClient())
                {
                    HttpResponseMessage response = await client.GetAsync(GLOBALS.CallAPI("GetOnlinePlayers", ""));

                    response.EnsureSuccessStatusCode();

                    if (response != null)
                    {

                        string responseBody = await response.Content.ReadAsStringAsync();

                        // For example, a body of 57 returns 57.
                        return JsonConvert.DeserializeObject<int>(responseBody);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure returns 0, so a caller cannot tell a failed request from zero
                // players online.
                return 0;
            }

            return 0;
        }
    }
}
