namespace SecondOpinion.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    [GeneratedCode("EntityFramework.Migrations", "6.2.0")]
    public sealed partial class ChatTopicGroupForSignalR : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ChatTopicGroupForSignalR));
        
        string IMigrationMetadata.Id
        {
            get { return "202210312202133_ChatTopicGroupForSignalR"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
