/*
 * Carries one file's download state: name, bytes so far, total size and percent.
 */
namespace Launcher.Components
{
    public class DownloadProgress
    {
        public string FileName { get; set; } = string.Empty;

        public long Bytes { get; set; }

        public long FileSize { get; set; }

        public int? Progress { get; set; }
    }
}
