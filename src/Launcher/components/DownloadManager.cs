/*
 * Downloads patch files from the server into the game's Data folder and reports progress to the
 * main window. The patch pass fetches the patch list and skips entries whose stored update time is
 * current. It downloads the rest one at a time, records each success in settings, and finally
 * resets the window's progress.
 */
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Launcher.Entities;
using Newtonsoft.Json;

namespace Launcher.Components
{
    public static class DownloadManager
    {
        public static async Task<bool> DownloadFile(string fileName, string folder)
        {
            try
            {
                // ResponseHeadersRead returns as soon as the headers arrive, so the body is
                // streamed in chunks instead of being buffered whole.
                using (HttpClient client = new HttpClient())
                using (HttpResponseMessage response = await client.GetAsync(GLOBALS.CallAPI("DownloadFile", fileName), HttpCompletionOption.ResponseHeadersRead))
                {
                    response.EnsureSuccessStatusCode();

                    // Without a Content-Length header the size stays 0 and no progress is
                    // reported.
                    long fileSize = response.Content.Headers.ContentLength ?? 0;
                    long bytes = 0;
                    byte[] buffer = new byte[81920];
                    int read;

                    using (Stream source = await response.Content.ReadAsStreamAsync())
                    using (FileStream target = File.Create(Path.Combine(folder, fileName)))
                    {
                        while ((read = await source.ReadAsync(buffer, 0, buffer.Length)) > 0)
                        {
                            await target.WriteAsync(buffer, 0, read);
                            bytes += read;

                            if (fileSize > 0)
                            {
                                // The percentage comes from the running byte count; for example,
                                // 1,250,000 of 5,000,000 gives 25. Multiplying before dividing
                                // keeps integer division from truncating it to 0.
                                MainWindow.Instance.UpdateProgress(new DownloadProgress { FileName = fileName, Bytes = bytes, FileSize = fileSize, Progress = (int)(bytes * 100 / fileSize) });
                            }
                        }
                    }
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        public static async Task<bool> UpdatePatches(string title)
        {
            string executablePath = Config.GetSetting("EXECUTABLE_PATH").Value;
            // Without a configured game path there is nowhere to write, so nothing is fetched.
            if (executablePath.Length == 0)
            {
                return false;
            }

            bool success = true;
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    HttpResponseMessage response = await client.GetAsync(GLOBALS.CallAPI("GetPatchesData", ""));
                    response.EnsureSuccessStatusCode();

                    List<PatchData> patches = JsonConvert.DeserializeObject<List<PatchData>>(await response.Content.ReadAsStringAsync()) ?? new List<PatchData>();
                    string dataPath = Path.Combine(executablePath, "Data");

                    foreach (PatchData patch in patches)
                    {
                        string name = patch.Title ?? "";
                        // Each patch's last installed update time is stored under the Base64 of
                        // its lowercased title.
                        string settingName = GLOBALS.Base64Encode(name.ToLower());

                        // An empty title checks every patch; otherwise only the patch whose
                        // lowercased name equals title is checked. A patch is also skipped when
                        // its stored time matches and its file exists, so a deleted file is
                        // downloaded again.
                        if ((title.Length != 0 && name.ToLower() != title)
                            || (Config.toLong(Config.GetSetting(settingName).Value) == patch.UpdateTime && File.Exists(Path.Combine(dataPath, name))))
                        {
                            continue;
                        }

                        if (await DownloadFile(name, dataPath))
                        {
                            Config.SetSetting(settingName, patch.UpdateTime.ToString());
                        }
                        else
                        {
                            // One failed file marks the whole pass as failed, but the loop
                            // continues with the remaining patches.
                            success = false;
                        }
                    }
                }
            }
            catch
            {
                success = false;
            }

            // Runs after the executable check whether or not the pass succeeded, so progress is
            // cleared even after a failure.
            MainWindow.Instance.ResetProgress();
            return success;
        }
    }
}
