/*
 * Fills the news page with the newest article from the API, writing its title, byline and body
 * into the three text blocks.
 */
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Controls;
using Launcher.Components;
using Launcher.Entities;
using Newtonsoft.Json;

namespace Launcher.Pages
{
    public partial class News : Page
    {
        public News()
        {
            InitializeComponent();
            LoadArticle();
        }

        /// <summary>
        /// The constructor discards the returned Task, so the article arrives after the page is
        /// shown. On any failure the method returns null and the text blocks keep their XAML
        /// content.
        /// </summary>
        private async Task<Article> LoadArticle()
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    HttpResponseMessage response = await client.GetAsync(GLOBALS.CallAPI("GetNewestArticle", ""));
                    response.EnsureSuccessStatusCode();

                    Article article = JsonConvert.DeserializeObject<Article>(await response.Content.ReadAsStringAsync());
                    ArticleTitle.Text = article?.Title;
                    // A null article or null fields concatenate as empty strings, which leaves the
                    // byline as just " on ".
                    ArticleDate.Text = article?.Author + " on " + article?.Date;
                    ArticleContent.Text = article?.Content;
                    return article;
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
