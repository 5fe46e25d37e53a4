/*
 * Seeds three plugin lookup tables for a new database: the form plugin assemblies, the table
 * relationships that tie each form's table to a core table, and a single page plugin. Each
 * relationship finds its assembly by FormClass through a database query. That query only sees
 * saved rows, so the assembly rows must already be saved before SeedPRelationship runs, or each
 * PAssembly reference comes back null. Every row carries a hard-coded ID, and relationship IDs do
 * not line up with assembly IDs.
 */
using System;
using System.Data.Entity;
using System.Linq;

namespace SecondOpinion
{
    public partial class SecondOpinionDbInitializer : CreateDatabaseIfNotExists<SecondOpinionDbContext>
    {
        /// <summary>
        /// Each relationship pairs Table1.Table1Field with Table2.Table2Field and points to the
        /// assembly whose form handles Table2. For example, r2 joins Document.DocumentID to
        /// cervicalcancer.DocumentID and resolves to the assembly with FormClass
        /// "CervicalCancerForm", which is PAssemblyID 2.
        /// </summary>
        private void SeedPRelationship(SecondOpinionDbContext context, DateTime dt)
        {
            // This is the only relationship keyed on Patient rather than Document: affiliate
            // patient rows share the patient's PatientID.
            PRelationship r1 = new PRelationship()
            {
                RelationshipID = 1,
                Table1 = "Patient",
                Table2 = "AffiliatePatient",
                Table1Field = "PatientID",
                Table2Field = "PatientID",
                PAssembly = context.PAssemblys.Where(x => x.FormClass == "AffiliatePatientForm").Select(x => x).FirstOrDefault()
            };
            // FirstOrDefault gives null when no saved assembly has this FormClass, and the
            // relationship is still added, with no assembly.
            context.PRelationships.Add(r1);

            PRelationship r2 = new PRelationship()
            {
                RelationshipID = 2,
                Table1 = "Document",
                Table2 = "cervicalcancer",
                Table1Field = "DocumentID",
                Table2Field = "DocumentID",
                PAssembly = context.PAssemblys.Where(x => x.FormClass == "CervicalCancerForm").Select(x => x).FirstOrDefault()
            };
            context.PRelationships.Add(r2);

            PRelationship r3 = new PRelationship()
            {
                RelationshipID = 3,
                Table1 = "Document",
                Table2 = "Dermatology",
                Table1Field = "DocumentID",
                Table2Field = "DocumentID",
                PAssembly = context.PAssemblys.Where(x => x.FormClass == "DermatologyForm").Select(x => x).FirstOrDefault()
            }; 
            context.PRelationships.Add(r3);

            PRelationship r4 = new PRelationship()
            {
                RelationshipID = 4,
                Table1 = "Document",
                Table2 = "OralHealth",
                Table1Field = "DocumentID",
                Table2Field = "DocumentID",
                PAssembly = context.PAssemblys.Where(x => x.FormClass == "OralHealthForm").Select(x => x).FirstOrDefault()
            };
            context.PRelationships.Add(r4);

            PRelationship r5 = new PRelationship()
            {
                RelationshipID = 5,
                Table1 = "Document",
                Table2 = "XRay",
                Table1Field = "DocumentID",
                Table2Field = "DocumentID",
                PAssembly = context.PAssemblys.Where(x => x.FormClass == "XRayForm").Select(x => x).FirstOrDefault()
            };
            context.PRelationships.Add(r5);

            // MedHistoryForm is matched by FormClass, not by namespace. The matching assembly's
            // namespace is FormPlugin_MedicalHistory, so only FormClass has to stay in step with
            // SeedPAssembly.
            PRelationship r6 = new PRelationship()
            {
                RelationshipID = 6,
                Table1 = "Document",
                Table2 = "MedicalHistory",
                Table1Field = "DocumentID",
                Table2Field = "DocumentID",
                PAssembly = context.PAssemblys.Where(x => x.FormClass == "MedHistoryForm").Select(x => x).FirstOrDefault()
            };
            context.PRelationships.Add(r6);

            // Relationship 7 resolves to PAssemblyID 8, not 7. PAssemblyID 7 and 9 get no
            // relationship here.
            PRelationship r7 = new PRelationship()
            {
                RelationshipID = 7,
                Table1 = "Document",
                Table2 = "DALMETECAnoscopy",
                Table1Field = "DocumentID",
                Table2Field = "DocumentID",
                PAssembly = context.PAssemblys.Where(x => x.FormClass == "DALMETECAnoscopyForm").Select(x => x).FirstOrDefault()
            };
            context.PRelationships.Add(r7);
        }

        /// <summary>
        /// Adds one page plugin, giving its name, the page it opens and the image for its button.
        /// </summary>
        private void SeedPPlugin(SecondOpinionDbContext context, DateTime dt)
        {
            PPlugin t = new PPlugin()
            {
                PPluginID = 1,
                Name = "Reporting",
                Page = "Reporting.aspx",
                ButtonImage = "btnReporting.png"
            };
            context.PPlugins.Add(t);
        }

        /// <summary>
        /// Adds nine assembly rows, each naming a DLL, the namespace and DbContext class inside it,
        /// and a form class. FormClass is the key SeedPRelationship searches on, so renaming one
        /// here breaks that lookup.
        /// </summary>
        private void SeedPAssembly(SecondOpinionDbContext context, DateTime dt)
        {
            PAssembly a1 = new PAssembly()
            {
                PAssemblyID = 1,
                DLL = "FormPlugin-AffiliatePatient.dll",
                Namespece = "FormPlugin_AffiliatePatient",
                DbContextClass = "fpAffiliatePatientDbContext",
                FormClass = "AffiliatePatientForm"
            };
            context.PAssemblys.Add(a1);

            PAssembly a2 = new PAssembly()
            {
                PAssemblyID = 2,
                DLL = "FormPlugin-CervicalCancer.dll",
                Namespece = "FormPlugin_CervicalCancer",
                DbContextClass = "fpCervicalCancerDbContext",
                FormClass = "CervicalCancerForm"
            };
            context.PAssemblys.Add(a2);

            PAssembly a3 = new PAssembly()
            {
                PAssemblyID = 3,
                DLL = "FormPlugin-Dermatology.dll",
                Namespece = "FormPlugin_Dermatology",
                DbContextClass = "fpDermatologyDbContext",
                FormClass = "DermatologyForm"
            };
            context.PAssemblys.Add(a3);

            PAssembly a4 = new PAssembly()
            {
                PAssemblyID = 4,
                DLL = "FormPlugin-OralHealth.dll",
                Namespece = "FormPlugin_OralHealth",
                DbContextClass = "fpOralHealthDbContext",
                FormClass = "OralHealthForm"
            };
            context.PAssemblys.Add(a4);

            PAssembly a5 = new PAssembly()
            {
                PAssemblyID = 5,
                DLL = "FormPlugin-XRay.dll",
                Namespece = "FormPlugin_XRay",
                DbContextClass = "fpXRayDbContext",
                FormClass = "XRayForm"
            };
            context.PAssemblys.Add(a5);

            PAssembly a6 = new PAssembly()
            {
                PAssemblyID = 6,
                DLL = "FormPlugin-MedHistory.dll",
                Namespece = "FormPlugin_MedicalHistory",
                DbContextClass = "fpMedicalHistoryDbContext",
                FormClass = "MedHistoryForm"
            };
            context.PAssemblys.Add(a6);

            // StrokeProtocol uses FormClass "_default" and no FormPlugin- prefix, and no
            // relationship in SeedPRelationship refers to it.
            PAssembly a7 = new PAssembly()
            {
                PAssemblyID = 7,
                DLL = "StrokeProtocol.dll",
                Namespece = "StrokeProtocol",
                DbContextClass = "fpStrokeProtocolDbContext",
                FormClass = "_default"
            };
            context.PAssemblys.Add(a7);

            // Rows 8 and 9 share DLL, namespace and DbContext class and differ only in FormClass,
            // so one DLL supplies two forms. The DALMETECAnoscopy relationship picks row 8 through
            // "DALMETECAnoscopyForm".
            PAssembly a8 = new PAssembly()
            {
                PAssemblyID = 8,
                DLL = "FormPlugin-DALMETECAnoscopy.dll",
                Namespece = "FormPlugin_DALMETECAnoscopy",
                DbContextClass = "fpDALMETECAnoscopyDbContext",
                FormClass = "DALMETECAnoscopyForm"
            };
            context.PAssemblys.Add(a8);

            PAssembly a9 = new PAssembly()
            {
                PAssemblyID = 9,
                DLL = "FormPlugin-DALMETECAnoscopy.dll",
                Namespece = "FormPlugin_DALMETECAnoscopy",
                DbContextClass = "fpDALMETECAnoscopyDbContext",
                FormClass = "HighResAnoscopyReport"
            };
            context.PAssemblys.Add(a9);
        }
    }
}
