using System.CodeDom.Compiler;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Builders;
using System.Data.Entity.Migrations.Infrastructure;
using System.Data.Entity.Migrations.Model;
using System.Resources;

namespace SecondOpinion.Migrations
{
    public sealed partial class invoiceNumber : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(invoiceNumber));
        
        string IMigrationMetadata.Id
        {
            get { return "201507292101167_invoiceNumber"; }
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
