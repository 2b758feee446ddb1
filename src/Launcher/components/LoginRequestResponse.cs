/*
 * Holds a login reply: a success flag, message text and an output string.
 */
namespace Launcher.Components
{
    public class LoginRequestResponse
    {
        public bool Status { get; set; }

        public string Message { get; set; } = string.Empty;

        public string Output { get; set; } = string.Empty;
    }
}
