namespace SecondOpinion.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Builders;
    using System.Data.Entity.Migrations.History;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Data.Entity.Migrations.Model;
    using System.Data.Entity.Migrations.Utilities;
    using System.Resources;
    using System.Text;
    using System.Xml.Serialization;
    
    public sealed partial class bilingualspeechquestionnaire : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(bilingualspeechquestionnaire));
        
        string IMigrationMetadata.Id
        {
            get { return "202602101950292_bilingualspeechquestionnaire"; }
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
