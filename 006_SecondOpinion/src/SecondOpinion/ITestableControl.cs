namespace SecondOpinion
{
    /// <summary>
    /// Lets tests drive a page's protected view-state methods (SOBasePage implements it explicitly).
    /// </summary>
    public interface ITestableControl
    {
        void LoadViewState(object savedState);
        object SaveViewState();
        void TrackViewState();
    }
}
