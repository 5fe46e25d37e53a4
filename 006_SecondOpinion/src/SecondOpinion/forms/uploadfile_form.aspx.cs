using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;

namespace SecondOpinion.forms
{
    /// <summary>
    /// The page of the seeded "Upload File to Referral/Patient" document types
    /// (uploadfile-form.aspx): hosts the ViewOther control, which shows the uploaded file of a
    /// document. deleteObj reaches delete by reflection.
    /// </summary>
    public partial class uploadfile_form : SOFormBasePage
    {
        protected ScriptManager ScriptManager1;
        protected ViewOther ViewOther;

        protected void Page_Load(object sender, EventArgs e)
        {
            ProcessRequest();
        }

        protected override void OpenObject(int objectID)
        {
            using (new UnitOfWorkScope())
            {
                LoadExistingDocument(objectID);
                ViewOther.TabID = TabName;
                ViewOther.OpenObject(objectID);
            }
        }

        public bool delete(int id)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                Document doc = unitOfWork.DbContext.Documents.Where(d => d.DocumentID == id).FirstOrDefault();
                if (doc != null)
                {
                    List<Comment> comments = doc.Comments.ToList();
                    foreach (Comment c in comments)
                    {
                        unitOfWork.DbContext.Remove(c);
                    }
                    unitOfWork.DbContext.Remove(doc);
                    unitOfWork.SaveChanges();
                    return true;
                }
                return false;
            }
        }
    }
}
