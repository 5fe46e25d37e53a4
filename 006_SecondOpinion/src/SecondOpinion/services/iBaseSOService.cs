namespace SecondOpinion.services
{
    /// <summary>
    /// A background service SOServiceManager starts once per application.
    /// </summary>
    public interface iBaseSOService
    {
        void Start();
    }
}
