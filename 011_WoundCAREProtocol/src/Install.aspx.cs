/*
 * Registers the wound care plugin in the host database when the page loads. It adds an assembly
 * record with one table relationship, four document type rows and a specialty. Each part is added
 * only when its own check finds nothing already present, so loading the page again adds nothing
 * twice. Every insert is saved as soon as it is added.
 */
using SecondOpinion;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace WoundCAREProtocol
{
    public partial class Install : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            installPlugin();
        }

        public void installPlugin()
        {
            // One scope serves all three steps, so the document types can refer to the assembly
            // object built in the same context.
            using (SecondOpinion.UnitOfWorkScope scope = new SecondOpinion.UnitOfWorkScope())
            {
                // The assembly row is built only when no row has this namespace. Otherwise plugin
                // is null, and the add and save below are skipped.
                var plugin = scope.DbContext.PAssemblys.Any(p => p.Namespece == "WoundCAREProtocol") == false ? new PAssembly
                {
                    DLL = "WoundCAREProtocol.dll",
                    Namespece = "WoundCAREProtocol",
                    DbContextClass = "fpWoundCAREProtocolDbContext",
                    FormClass = "_default",
                    Relationships =
                    {
                        new PRelationship
                        {
                            // Links Document.DocumentID to registration.DocumentID.
                            Table1 = "Document",
                            Table1Field = "DocumentID",
                            Table2 = "registration",
                            Table2Field = "DocumentID"
                        }
                    }
                } : null;

                if (plugin != null)
                {
                    scope.DbContext.Add(plugin);
                    scope.SaveChanges();
                }

                // The check looks only at the shared GUID, so if any of the four rows exists, none
                // of them is added.
                if (!scope.DbContext.DocumentTypes.Any(u => u.GUID == "f0a80305-e3e0-4c91-8138-d060ac71367f"))
                {
                    // Adds one row for each parent type. All four share the GUID, name, page and
                    // icon.
                    foreach (var parentIDType in new[] { "Root", "Site", "Patient", "Referral" })
                    {
                        // PAssembly is the object built above, which is null when the assembly row
                        // already existed.
                        scope.DbContext.Add(new DocumentType
                        {
                            CreatedDt = DateTime.Now,
                            UpdatedDt = DateTime.Now,
                            isPlugin = true,
                            Name = "WoundCAREProtocol",
                            GUID = "f0a80305-e3e0-4c91-8138-d060ac71367f",
                            ViewPageName = "Plugins/WoundCAREProtocol/default.aspx",
                            LargeIcon = "WoundCAREProtocol-128.png",
                            ParentIDType = parentIDType,
                            PAssembly = plugin,
                        });
                        scope.SaveChanges();
                    }
                }

                // The specialty is matched by name only, so a second row with the same name is
                // never added.
                if (!scope.DbContext.Specialties.Any(sp => sp.Name == "Wound Care"))
                {
                    scope.DbContext.Add(new Specialty
                    {
                        CreatedDt = DateTime.Now,
                        UpdatedDt = DateTime.Now,
                        Name = "Wound Care",
                    });
                    scope.SaveChanges();
                }
            }
        }
    }
}
