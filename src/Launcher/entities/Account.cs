/*
 * Holds an account's profile fields. A new instance reads as a guest with the Player rank, a white
 * rank color, Id 0, zero points and empty dates until its properties are set.
 */
namespace Launcher.Entities
{
    public class Account
    {
        public int Id { get; set; }
        public string Username { get; set; } = "Guest";
        public string Nickname { get; set; } = "Guest";
        public string Rank { get; set; } = "Player";

        public string RankColor { get; set; } = "#FFFFFF";
        public int Vp { get; set; }
        public int Dp { get; set; }
        public string JoinDate { get; set; } = string.Empty;
        public string LastLogin { get; set; } = string.Empty;

    }
}
