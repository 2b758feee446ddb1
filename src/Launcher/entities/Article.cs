/*
 * Carries one news article's id, title, content, date and author, with the text fields starting
 * empty rather than null.
 */
namespace Launcher.Entities
{
    public class Article
    {
        public int Id { get; set; }
        public string Title { get; set; } = string.Empty;
        public string Content { get; set; } = string.Empty;
        public string Date { get; set; } = string.Empty;
        public string Author { get; set; } = string.Empty;

    }
}
