/*
 * Describes one voting site as deserialized from the GetVoteSites response, including whether
 * voting is currently allowed and the time left.
 */
namespace Launcher.Entities
{
    public class VoteSite
    {
        public int Id { get; set; }

        public string? Title { get; set; }
        public string? Image { get; set; }
        public double Points { get; set; }

        public bool CanVote { get; set; }

        public long TimeLeft { get; set; }

        public string? Url { get; set; }

    }
}
