namespace SecondOpinion.RESTApi
{
    /// <summary>
    /// What every status-carrying response (aResponse) is sent as.
    /// </summary>
    public interface iResponse
    {
    }
}
