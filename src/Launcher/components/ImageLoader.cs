/*
 * Fetches an image's raw bytes from a URL and returns null when the request fails for any reason,
 * so callers must handle a missing image.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace Launcher.Components
{
    public static class ImageLoader
    {
        public static async Task<byte[]?> LoadImage(string? url)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    HttpResponseMessage response = await client.GetAsync(url);
                    response.EnsureSuccessStatusCode();

                    return await response.Content.ReadAsByteArrayAsync();
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
