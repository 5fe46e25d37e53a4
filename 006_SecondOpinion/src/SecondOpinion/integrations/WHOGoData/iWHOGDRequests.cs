namespace SecondOpinion.integrations.WHOGoData
{
    public partial class WHOGDRequests
    {
        /// <summary>
        /// A request body the Go.Data API client posts as JSON.
        /// </summary>
        public interface iWHOGDRequests
        {
        }
    }
}
