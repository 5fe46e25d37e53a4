/*
 * Registers the DalneTra plug-in when the install page loads. Inside one unit-of-work scope it
 * adds the plug-in assembly record with its Patient-to-Registration relationship, four document
 * types that share one GUID, and a Forensic specialty. Each of the three steps first looks for an
 * existing row and is skipped if one is found, and each insert is saved straight away. The
 * document types point at the assembly object made in the first step, which is null when the
 * assembly was already registered.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LanraZo.Web.FormInput;
using SecondOpinion;
using SecondOpinion.Bus;

namespace DalneTra
{
    /// <summary>
    /// Installer page that registers the DalneTra plug-in. Each step checks for existing
    /// rows first, so reloading the page adds nothing already there.
    /// </summary>
    public class Install : System.Web.UI.Page
    {
        protected HtmlForm form1;

        /// <summary>
        /// Runs the installer on every request, postbacks included; the existence checks stop
        /// repeat runs from adding rows.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            installPlugin();
        }

        public void installPlugin()
        {
            // All reads and writes share this scope's DbContext, which is disposed when the block
            // ends.
            using (SecondOpinion.UnitOfWorkScope scope = new SecondOpinion.UnitOfWorkScope())
            {
                // DalneTra
                //  Assembly
                var plugin = scope.DbContext.PAssemblys.Any(p => p.Namespece == "DalneTra") == false ? new PAssembly
                {
                    DLL = "DalneTra.dll",
                    Namespece = "DalneTra",
                    DbContextClass = "fpDalneTraDbContext",
                    FormClass = "_default",
                    Relationships =
                    {
                        new PRelationship
                        {
                            Table1 = "Patient",
                            Table1Field = "PatientID",
                            Table2 = "Registration",
                            Table2Field = "PatientID"
                        }

                    }
                } : null;

                // plugin is null when a PAssembly with Namespece "DalneTra" already exists, so
                // nothing is added on a second run.
                if (plugin != null)
                {
                    scope.DbContext.Add(plugin);
                    scope.SaveChanges();
                }
                //  DocumentTypes
                var dtPedsane = scope.DbContext.DocumentTypes.ToList().Where(u => u.GUID == "d417f045-2242-489a-b369-b74da227f03d").ToList();
                // DocumentTypes is loaded in full and filtered in memory, so the GUID match is an
                // exact, case-sensitive string compare; if even one row carries this GUID, none of
                // the four below are added, and a run that stopped partway is not completed.
                if (dtPedsane.Count() <= 0)
                {
                    // The four types differ only in ParentIDType (Root, Site, Patient, Referral).
                    var docPedSane1 = new DocumentType
                    {
                        CreatedDt = DateTime.Now,
                        UpdatedDt = DateTime.Now,
                        isPlugin = true,
                        Name = "DalneTra",
                        GUID = "d417f045-2242-489a-b369-b74da227f03d",
                        ViewPageName = "Plugins/DalneTra/default.aspx",
                        LargeIcon = "DalneTra-128.png",
                        ParentIDType = "Root",
                        PAssembly = plugin,
                    };
                    // Each type is saved on its own; if a later save fails, the earlier types stay
                    // stored and the GUID check above skips the rest on the next run.
                    scope.DbContext.Add(docPedSane1);
                    scope.SaveChanges();

                    var docPedSane2 = new DocumentType
                    {
                        CreatedDt = DateTime.Now,
                        UpdatedDt = DateTime.Now,
                        isPlugin = true,
                        Name = "DalneTra",
                        GUID = "d417f045-2242-489a-b369-b74da227f03d",
                        ViewPageName = "Plugins/DalneTra/default.aspx",
                        LargeIcon = "DalneTra-128.png",
                        ParentIDType = "Site",
                        PAssembly = plugin,
                    };
                    scope.DbContext.Add(docPedSane2);
                    scope.SaveChanges();

                    var docPedSane3 = new DocumentType
                    {
                        CreatedDt = DateTime.Now,
                        UpdatedDt = DateTime.Now,
                        isPlugin = true,
                        Name = "DalneTra",
                        GUID = "d417f045-2242-489a-b369-b74da227f03d",
                        ViewPageName = "Plugins/DalneTra/default.aspx",
                        LargeIcon = "DalneTra-128.png",
                        ParentIDType = "Patient",
                        PAssembly = plugin,
                    };
                    scope.DbContext.Add(docPedSane3);
                    scope.SaveChanges();

                    var docPedSane4 = new DocumentType
                    {
                        CreatedDt = DateTime.Now,
                        UpdatedDt = DateTime.Now,
                        isPlugin = true,
                        Name = "DalneTra",
                        GUID = "d417f045-2242-489a-b369-b74da227f03d",
                        ViewPageName = "Plugins/DalneTra/default.aspx",
                        LargeIcon = "DalneTra-128.png",
                        ParentIDType = "Referral",
                        PAssembly = plugin,
                    };
                    scope.DbContext.Add(docPedSane4);
                    scope.SaveChanges();
                }

                // SingleOrDefault throws if more than one Specialty is named "Forensic"; with none
                // it returns null and one is created below.
                var s = scope.DbContext.Specialties.ToList().SingleOrDefault(sp => sp.Name == "Forensic");
                if (s == null)
                {
                    s = new Specialty
                    {
                        CreatedDt = DateTime.Now,
                        UpdatedDt = DateTime.Now,
                        Name = "Forensic",
                    };
                    scope.DbContext.Add(s);
                    scope.SaveChanges();
                }
            }
        }
    }
}
