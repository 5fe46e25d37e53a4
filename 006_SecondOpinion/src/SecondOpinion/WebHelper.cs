namespace SecondOpinion
{
    /// <summary>
    /// Web helper of a page (SOBasePage.WebHelper), created per page instance.
    /// </summary>
    public class WebHelper
    {
        private readonly SOBasePage _Page;

        public WebHelper(SOBasePage page)
        {
            _Page = page;
        }
    }
}
