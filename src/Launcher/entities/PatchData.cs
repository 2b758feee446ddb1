/*
 * Describes one patch; PatchLine compares UpdateTime with a stored setting to mark the patch
 * outdated.
 */
namespace Launcher.Entities
{
    public class PatchData
    {

        public string? Title { get; set; }

        public string? Image { get; set; }
        public string? Comment { get; set; }

        public long UpdateTime { get; set; }

    }
}
