/*
 * Backs a web form that creates or edits a template of the type chosen in a drop-down, such as an
 * alert or a bulletin board item. Page_Load reads the id or parentId query values, checks the
 * current user's access and redirects when it is denied. On the first request it fills the
 * controls and keeps the owning site's name and ID in ViewState for later postbacks.
 * btnSubmit_Click validates the name, copies the form into a new or existing entity, rewrites the
 * HTML body, saves it, audits the change and starts the notifications, while the editor's upload
 * handler stores pasted images as documents.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Data.Entity;
using System.Threading.Tasks;
using LanraZo.Web.FormInput;
using AjaxControlToolkit;
using System.IO;
using System.Linq.Expressions;
using System.Collections.Generic;


namespace SecondOpinion
{
    public partial class template : SOBasePage
    {
        /// <summary>
        /// ID of the template being edited, read from the id request value; 0 means a new template,
        /// and later branches test it with &gt; 0 or == 0. It is set again on every request.
        /// </summary>
        private int _TemplateID = 0;
        /// <summary>
        /// Site under which a new template is created, read from parentId; it is used only by the
        /// access check in Page_Load.
        /// </summary>
        private int _parentID = 0;
        /// <summary>
        /// Created in Page_Load on every request, postbacks included. The Load event runs before
        /// postback event handlers, so it exists when btnSubmit_Click calls FieldsAreValid.
        /// </summary>
        private FormInputManager _FormInputManager;
        /// <summary>
        /// Site name shown in the propagation labels; a read before any write stores and returns an
        /// empty string.
        /// </summary>
        private string siteName
        {
            get
            {
                if (ViewState["siteName"]==null)
                { ViewState["siteName"] = ""; }
                return (String)ViewState["siteName"];
            }
            set
            {
                ViewState["siteName"] = value;
            }
        }

        /// <summary>
        /// Owning site ID, kept in ViewState because it is looked up only on the first request but
        /// read by btnSubmit_Click on the postback; it stays 0 when no site was found.
        /// </summary>
        private int siteID
        {
            get
            {
                if (ViewState["siteID"]==null)
                { ViewState["siteID"] = 0; }
                return (int)ViewState["siteID"];
            }
            set
            {
                ViewState["siteID"] = value;
            }
        }
        


        protected void Page_Load(object sender, EventArgs e)
        {
            // The request indexer also searches form, cookie and server values, and
            // Convert.ToInt32 throws a FormatException for non-numeric text such as "abc".
            if (Request["id"]!=null)
                _TemplateID = Convert.ToInt32(Request["id"]);
            if (Request["parentId"]!=null)
                _parentID = Convert.ToInt32(Request["parentId"]);

            bool hasAccess = false;
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                // The Roles string must equal "serviceadmin" exactly for the user to skip every
                // other check.
                if (CurrentUser.Roles == "serviceadmin") 
                {
                    hasAccess = true;
                }
                else
                {
                    if (_TemplateID > 0)
                    {
                        Template testTemplate = unitOfWork.DbContext.Templates
                            .Where(t => t.TemplateID == _TemplateID).FirstOrDefault();
                        if (testTemplate != null)
                        {
                            // A template without a site is personal, so only the user recorded on
                            // it gets access.
                            if (testTemplate.Site == null)
                            {
                                hasAccess = testTemplate.User == CurrentUser;
                            }
                            else
                            {
                                hasAccess = Bus.UserHasAccessToSite(CurrentUser, testTemplate.Site);
                            }
                        }
                    }
                    else if (_parentID > 0)
                    {
                        Site parentSite = Bus.Dal.GetSiteBySiteID(_parentID);
                        // A parentId that matches no site is let through; the first-request lookup
                        // below then finds no site either, leaving siteName empty and siteID at 0.
                        hasAccess = parentSite == null || Bus.UserHasAccessToSite(CurrentUser, parentSite);
                    }
                    else { hasAccess = true; }
                }
            }
            // The single-argument Redirect ends the response, so nothing below runs for a denied
            // user.
            if (!hasAccess) { Response.Redirect("sites.aspx"); }

            // Controls and the ViewState-backed site values are filled only on the first request;
            // on postbacks they come back from ViewState and the posted form.
            if (!Page.IsPostBack)
            {
                

                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    // LoadTemplate redirects to templates.aspx when the ID matches nothing, so the
                    // template read below is found.
                    if (_TemplateID > 0)
                        LoadTemplate(unitOfWork);

                    if (_TemplateID > 0)
                    {
                        Template template = Bus.Dal.GetTemplateByTemplateID(_TemplateID);
                        if (template.Site != null)
                        {
                            siteName = template.Site.Name;
                            siteID = template.Site.SiteID;
                        }
                        // Any value other than true selects the current-site option.
                        if (template.propagate == true)
                        {
                            rbDescendants.Checked = true;
                        }
                        else
                        {
                            rbCurSite.Checked = true;
                        }

                        // Create Audit record
                        Bus.AuditEntry(new AuditParams()
                        {
                            Action = "Open",
                            Source = "Form",
                            CUID = CurrentUserID,
                            CUUsername = CurrentUser.UserName,
                            SiteID = 0,
                            SiteName = "",
                            PatientID = 0,
                            PatientVisibleID = "",
                            ReferralID = 0,
                            ReferralVisibleID = "",
                            ObjectType = "Template",
                            ObjectID = _TemplateID,
                            ObjectAddtnl = template.Name

                        });
                    }
                    else 
                    {
                        rbCurSite.Checked = true; 

                        // int.Parse throws on non-numeric text; when no site has this ID, siteID
                        // and siteName keep their defaults.
                        string parentId = Request.QueryString["parentid"];
                        if (!String.IsNullOrEmpty(parentId))
                        {
                            Site site = Bus.Dal.GetSiteBySiteID(int.Parse(parentId));
                            if (site != null)
                            {
                                siteID = site.SiteID;
                                siteName = site.Name;
                            }
                            
                        };
                    };
                    // Labels are built from siteName, so a site named North gives the radio labels
                    // "North" and "North + Descendants".
                    fldPropagate.Instructions = "<strong>"+siteName+":</strong> This template can only be used within site "+siteName+"."+
                                    "<br /><strong>"+siteName+" + Descendants:</strong> This template can be used within the site "+siteName+", and all descendant sites.";
                    rbCurSite.Text = siteName;
                    rbDescendants.Text = siteName + " + Descendants";                    
                }


                
            }

            
            _FormInputManager = FormInputManager.InitInstance(this);
            _FormInputManager.AddAndRegisterFormInputControls();

            // When a data query value is present, the site-assignment field is hidden.
            // btnSubmit_Click reads this display style to decide between site ownership and
            // personal ownership.
            if (Request.QueryString["data"]!=null) 
            {
                fldPropagate.Style.Add("display", "none");
                
            }

            // provide specialty variation for tinymce config
            hfSpecialtyVariation.Value = Bus.GetSpecialtyVariation();
            
        }

        #region Ajax Controls
        /// <summary>
        /// Handles an image pasted into the HTML editor. Files without an allowed extension get an
        /// empty PostedUrl and are not saved. Accepted files get a unique name, a Document row and
        /// a handler URL, and are then written under BulletinBoardImages.
        /// </summary>
        protected void heeBody_ImageUploadComplete(object sender, AjaxFileUploadEventArgs e)
        {
            string documentPath = SecondOpinionBus.Instance.GetDocumentPath();

            // CreateDirectory also creates any missing parent folders.
            String bbPath = Path.Combine(documentPath, "BulletinBoardImages");
            if (!System.IO.Directory.Exists(bbPath))
            {
                System.IO.Directory.CreateDirectory(bbPath);
            };

            // Security check: Validate filename and extension first
            string fileName = Path.GetFileName(e.FileName);
            // GetFileName drops any client-side folders first, so "photo.JPG" yields ".JPG", which
            // is lowered to ".jpg" below.
            string fileExtension = Path.GetExtension(fileName);
            
            if (string.IsNullOrEmpty(fileExtension))
            {
                e.PostedUrl = "";
                return;
            }
            
            fileExtension = fileExtension.ToLowerInvariant();
            var allowedExtensions = new System.Collections.Generic.List<string> { ".jpg", ".jpeg", ".png", ".gif", ".webp" };
            if (!allowedExtensions.Contains(fileExtension))
            {
                e.PostedUrl = "";
                return;
            }
            
            // The name has the shape bb_, 17 timestamp digits, an underscore, 32 hex digits and
            // the extension, so concurrent uploads do not collide.
            string newFileName = "bb_" + DateTime.UtcNow.ToString("yyyyMMddHHmmssfff") + "_" + Guid.NewGuid().ToString("N") + fileExtension;
            
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                // Find the images document type
                DocumentType _docType = unitOfWork.DbContext.DocumentTypes.Where(x => x.GUID == "06cb33d2-7f9e-4ac0-8dba-c2534b77da15").FirstOrDefault();
                if (_docType != null)
                {
                    DateTime now = DateTime.UtcNow;
                    Document document = new Document { DocumentType = _docType, Author = unitOfWork.DbContext.Users.Where(x => x.UserID == CurrentUserID).FirstOrDefault(), CreatedDt = now, UpdatedDt = now, FileName = newFileName };
                    unitOfWork.DbContext.Add(document);
                    // This first save makes the database assign DocumentID, which the final file
                    // name needs; a second save stores the renamed FileName.
                    unitOfWork.DbContext.SaveChanges();

                    // For example, document 42 turns the name into "42_bb_..." so the file on disk
                    // matches Document.FileName.
                    newFileName = document.DocumentID.ToString() + "_" + newFileName;
                    document.FileName = newFileName;
                    unitOfWork.DbContext.SaveChanges();

                    // The editor receives a handler URL keyed by document ID rather than a file
                    // path.
                    e.PostedUrl = this.ResolveUrl("~/documenthandler.ashx?bbid=" + document.DocumentID);
                }
            }
            string path = Path.Combine(bbPath, newFileName);
            heeBody.AjaxFileUpload.SaveAs(path);
        }

        #endregion

        /// <summary>
        /// Copies the stored template into the form and redirects to templates.aspx when the ID is
        /// not found. Dates are shown as MM/dd/yyyy only when their year is after 1950, so a
        /// DateTime.MinValue (year 1) leaves the box blank. Any exception from the date formatting
        /// is ignored.
        /// </summary>
        private void LoadTemplate(UnitOfWorkScope unitOfWork)
        {
            Template template = Bus.Dal.GetTemplateByTemplateID(_TemplateID);
            if (template == null) { Response.Redirect("templates.aspx"); }

            txtName.Text = template.Name;
            txtBody.Text = template.Body;
            try
            {
                if (template.AlertStartDate.Year > 1950)
                {
                    txtAlertFromDate.Text = template.AlertStartDate.ToString("MM/dd/yyyy");
                }
            }
            catch (Exception ex) { };
            try
            {
                if (template.AlertEndDate.Year > 1950)
                {
                    txtAlertToDate.Text = template.AlertEndDate.ToString("MM/dd/yyyy");
                }
            }
            catch (Exception ex) { };
            // Setting SelectedValue on a DropDownList throws when the stored type is not among its
            // items.
            ddlType.SelectedValue = template.Type;
            

            
            this.Title = "Second Opinion Template: " + template.Name;
            
            // These four bulletin board type strings are repeated in btnSubmit_Click and
            // SendBulletinBoardEmailNotifications, so a new bulletin type has to be added in all
            // three places.
            if (template.Type == "BBInformation" || template.Type == "BBEvent" || template.Type == "BBAnnouncement" || template.Type == "BBTraining")
            {

                txtBBSummary.Text = template.Summary;
                try
                {
                    // Bulletin items keep their expiry in AlertEndDate, the same field alerts use
                    // for their end date.
                    if (template.AlertEndDate.Year > 1950)
                    {
                        txtBBExpireDate.Text = template.AlertEndDate.ToString("MM/dd/yyyy");
                    }
                }
                catch (Exception ex) { };
            }
            if (template.Specialties != null)
            {
                hfcsvTemplateSpecialties.Value = "";
                foreach (Specialty specialty in template.Specialties)
                {
                    // IDs are prepended, so specialties 3 then 7 give "7,3,", with a trailing
                    // comma that btnSubmit_Click skips after splitting.
                    hfcsvTemplateSpecialties.Value = specialty.SpecialtyID + "," +hfcsvTemplateSpecialties.Value;
                };
                if (template.isAllSpecialties==true) 
                {
                    // "0" marks "all specialties", giving for example "0,7,3,"; btnSubmit_Click
                    // turns it back into isAllSpecialties.
                    hfcsvTemplateSpecialties.Value = "0," + hfcsvTemplateSpecialties.Value;
                }
            };
        }

        /// <summary>
        /// Only the name is checked: it is required and may hold only letters, digits, underscore,
        /// spaces and the characters ,.'()-#&amp;/. On failure the errors are shown and false is
        /// returned, so btnSubmit_Click saves nothing.
        /// </summary>
        private bool FieldsAreValid(UnitOfWorkScope unitOfWork)
        {
            _FormInputManager.EnsureFilledIn(txtName, fldName.ClientID, "The template name is required.", "^[ ',.()\\-\\w#&/]+$", "The Template Name can only contain letters, numbers, spaces, and the following: ,.()-_'#&/.");
            
            if (_FormInputManager.HasFormInputErrors)
            {
                _FormInputManager.ShowFormInputErrors();
                return false;
            }
            else
            {
                return true;
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            bool isUpdate = false;

            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                if (FieldsAreValid(unitOfWork))
                {
                    int notifyTemplateID;
                    Template template;
                    if (_TemplateID > 0)
                    {
                        // The template is loaded through this unit of work's context, so its
                        // changes are tracked and written by unitOfWork.SaveChanges below.
                        template = unitOfWork.DbContext.Templates.SingleOrDefault(
                            p => p.TemplateID == _TemplateID
                        );
                        template.UpdatedDt = System.DateTime.Now;
                        isUpdate = true;
                    }
                    else
                    {
                        // A new entity is added to the context only just before saving, after all
                        // its fields are set.
                        template = unitOfWork.DbContext.Create<Template>();
                        template.CreatedDt = template.UpdatedDt = System.DateTime.Now;
                        template.Author = CurrentUser;
                        isUpdate = false;
                    }
                    template.Type = ddlType.SelectedValue;
                    template.Name = txtName.Text.Trim();
                    // TinyMCE updates targets for links to _blank. New versions no longer always add target param, so look for posts not containing it.
                    template.Body = TransformLinksToBlankTarget(txtBody.Text.Trim());
                    // Only text that parses to a year above 1500 is stored; an empty or
                    // unparseable box keeps the existing stored date.
                    if (ddlType.SelectedValue == "Alert")
                    {
                        DateTime tempDate = new System.DateTime();
                        if (DateTime.TryParse(txtAlertFromDate.Text, out tempDate))
                        {
                            if (tempDate.Year > 1500)
                            {
                                template.AlertStartDate = tempDate;
                            }
                        };
                        if (DateTime.TryParse(txtAlertToDate.Text, out tempDate))
                        {
                            if (tempDate.Year > 1500)
                            {
                                template.AlertEndDate = tempDate;
                            }
                        };
                    };

                    // For bulletin items, an empty or unparseable expiry resets AlertEndDate to
                    // DateTime.MinValue, which LoadTemplate later shows as blank.
                    if (ddlType.SelectedValue == "BBInformation" || ddlType.SelectedValue == "BBEvent" || ddlType.SelectedValue == "BBAnnouncement" || ddlType.SelectedValue == "BBTraining")
                    {
                        template.Summary = txtBBSummary.Text;
                        DateTime tempDate = new System.DateTime();
                        if (DateTime.TryParse(txtBBExpireDate.Text, out tempDate))
                        {
                            if (tempDate.Year > 1500)
                            {
                                template.AlertEndDate = tempDate;
                            }
                        }
                        else
                        {
                            template.AlertEndDate = DateTime.MinValue;
                        };
                        // This runs after the link rewrite above, so bulletin bodies get both the
                        // link and the image changes.
                        template.Body = TransformImagesToFluid(template.Body);
                    };

                    // A non-empty hidden type overrides the drop-down choice.
                    if (!String.IsNullOrEmpty(hfTemplateType.Value)) 
                    {
                        template.Type = hfTemplateType.Value;
                    }

                    // assign to site or user

                    // if fldPropagate element is on the screen
                    String script; 
                    // A null display style means Page_Load did not hide the field. The template
                    // then belongs to the site saved in ViewState, and the parent is told to
                    // refresh its breadcrumb. Otherwise it becomes the current user's personal
                    // template, never propagated, and the script marks it saved and closes the
                    // enclosing dialog.
                    if (fldPropagate.Style["display"]==null)
                    {
                        template.Site = Bus.Dal.GetSiteBySiteID(siteID);
                        template.propagate = rbDescendants.Checked;

                        script = "parent.NavigateToLastBreadCrumbItem();";
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "refreshTree", script, true);
                    }
                    else
                    {
                        template.User = Bus.Dal.GetUserByUserID(CurrentUser.UserID);
                        template.propagate = false;
                        script = "try{parent.setIsSaved('true');}catch(ex){setIsSaved('true');}parent.$('.ifSaveTemplate').colorbox.close();";
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "closeColorbox", script, true);

                    }
                    

                    // specialties
                    template.isAllSpecialties = false;
                    // Specialties are rebuilt from the hidden field on every save, and clearing
                    // first lets removals take effect. For "0,7,3," isAllSpecialties becomes true,
                    // specialties 7 and 3 are added, and the empty last piece is skipped.
                    template.Specialties.Clear();
                    String[] csvSpecialties = hfcsvTemplateSpecialties.Value.Split(',');
                    foreach (String specialtyId in csvSpecialties)
                    {
                        if (!String.IsNullOrEmpty(specialtyId))
                        {
                            if (specialtyId == "0")
                            {
                                template.isAllSpecialties = true;
                            }
                            else
                            {
                                // int.Parse throws on any non-numeric piece of the hidden field.
                                template.Specialties.Add(Bus.Dal.GetSpecialtyBySpecialtyID(int.Parse(specialtyId)));
                            };
                        }
                    }
                    if (_TemplateID == 0) unitOfWork.DbContext.Add(template);
                    // After this save a new template has its database-assigned TemplateID, which
                    // the audit entry and notifications below use.
                    unitOfWork.SaveChanges();
                    if (_TemplateID == 0)
                    {
                        Bus.AuditEntry(new AuditParams()
                        {
                            Action = "Create",
                            Source = "Form",
                            CUID = CurrentUserID,
                            CUUsername = CurrentUser.UserName,
                            SiteID = 0,
                            SiteName = "",
                            PatientID = 0,
                            PatientVisibleID = "",
                            ReferralID = 0,
                            ReferralVisibleID = "",
                            ObjectType = "Template",
                            ObjectID = template.TemplateID,
                            ObjectAddtnl = template.Name
                        });
                    }
                    else
                    {
                        Bus.AuditEntry(new AuditParams()
                        {
                            Action = "Update",
                            Source = "Form",
                            CUID = CurrentUserID,
                            CUUsername = CurrentUser.UserName,
                            SiteID = 0,
                            SiteName = "",
                            PatientID = 0,
                            PatientVisibleID = "",
                            ReferralID = 0,
                            ReferralVisibleID = "",
                            ObjectType = "Template",
                            ObjectID = template.TemplateID,
                            ObjectAddtnl = template.Name
                        });
                    }

                    if (isUpdate)
                    {
                        // Deleting the read rows makes every user see the updated item as unread
                        // again.
                        ResetBulletinBoardReadRowsForUpdate(unitOfWork, template.TemplateID);
                    }

                    // The values the background task needs are copied into locals, so the lambda
                    // captures plain values rather than the page or the entity, because the task
                    // can run after the request ends.
                    notifyTemplateID = template.TemplateID;
                    int notifyUserID = CurrentUserID;
                    global::SecondOpinion.SignalRHubs.CommCenterHub.NotifyBulletinBoardChanged(notifyTemplateID, notifyUserID, isUpdate);

                    int notifyPostedByUserID = CurrentUserID;
                    // The path and query are replaced by "/", so the link is the scheme and host
                    // followed by default.aspx, without any application folder from the path.
                    string url = System.Web.HttpContext.Current.Request.Url.AbsoluteUri.Replace(System.Web.HttpContext.Current.Request.Url.PathAndQuery, "/") + "default.aspx";
                    bool notifyIsUpdate = isUpdate;

                    // Mail goes out on a thread-pool task with its own unit of work, since the
                    // request's unit of work is disposed when the using block ends. Any exception
                    // is discarded, so a mail failure does not affect the saved template or the
                    // response.
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            using (UnitOfWorkScope emailUow = new UnitOfWorkScope())
                            {
                                SendBulletinBoardEmailNotifications(emailUow, notifyTemplateID, notifyPostedByUserID, url, notifyIsUpdate);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }, System.Threading.CancellationToken.None, System.Threading.Tasks.TaskCreationOptions.None, System.Threading.Tasks.TaskScheduler.Default);
                }
            }
               
        }

        /// <summary>
        /// Deletes every BulletinBoardUserRead row for the template and saves. It returns without
        /// doing anything for a null unit of work or an ID of 0 or less.
        /// </summary>
        public static void ResetBulletinBoardReadRowsForUpdate(UnitOfWorkScope unitOfWork, int templateID)
        {
            if (unitOfWork == null || templateID <= 0)
            {
                return;
            }

            List<BulletinBoardUserRead> rows = new List<BulletinBoardUserRead>();
            rows = unitOfWork.DbContext.BulletinBoardUserReads.Where(x => x.TemplateId == templateID).ToList();
            foreach (BulletinBoardUserRead row in rows)
            {
                unitOfWork.DbContext.Remove(row);
            }
            unitOfWork.DbContext.SaveChanges();
        }

        /// <summary>
        /// Emails every other user who can access a bulletin item about a new or updated post. It
        /// returns early when the arguments are invalid, the template is not one of the four
        /// bulletin types, or no users, recipients or addresses remain.
        /// </summary>
        public static void SendBulletinBoardEmailNotifications(UnitOfWorkScope unitOfWork, int templateID, int userID, string url, bool isUpdate)
        {
            if (unitOfWork == null || templateID <= 0 || userID <= 0)
            {
                return;
            }

            Template template = unitOfWork.DbContext.Templates.Where(x => x.TemplateID == templateID && (x.Type == "BBInformation" || x.Type == "BBEvent" || x.Type == "BBAnnouncement" || x.Type == "BBTraining")).FirstOrDefault();
            if (template == null)
            {
                return;
            }

            // Users are loaded with their Sites and PhoneNumbers in the same query, leaving out
            // the poster; the access filter then runs in memory.
            List<User> allUsers = unitOfWork.DbContext.Users.Include(u => u.Sites).Include(u => u.PhoneNumbers).Where(x => x.UserID != userID).ToList();
            if (allUsers.Count == 0)
            {
                return;
            }

            List<User> recipientUsers = allUsers.Where(x => SecondOpinionBus.Instance.UserHasAccessToTemplate(x, template)).ToList();
            if (recipientUsers.Count == 0)
            {
                return;
            }

            List<string> recipients = new List<string>();
            foreach (User user in recipientUsers)
            {
                if (!string.IsNullOrEmpty(user.Email))
                {
                    // The Email field can hold several addresses separated by semicolons. Each is
                    // trimmed and compared case-insensitively, so two entries that differ only in
                    // case or spacing are sent once.
                    string[] emails = user.Email.Split(';');
                    foreach (string email in emails)
                    {
                        if (!string.IsNullOrEmpty(email))
                        {
                            string cleanEmail = email.Trim();
                            if (!string.IsNullOrEmpty(cleanEmail) && !recipients.Any(x => x.Equals(cleanEmail, System.StringComparison.OrdinalIgnoreCase)))
                            {
                                recipients.Add(cleanEmail);
                            }
                        }
                    }
                }

                if (user.PhoneNumbers != null)
                {
                    foreach (PhoneNumber phone in user.PhoneNumbers)
                    {
                        if (phone.PhoneNumberType == "Mobile" && !string.IsNullOrEmpty(phone.Domain) && !string.IsNullOrEmpty(phone.Number))
                        {
                            // A mobile number becomes a gateway address from its digits plus "@"
                            // plus Domain, so "12-34" becomes "1234@" followed by the domain.
                            string digits = new string(phone.Number.Where(n => char.IsDigit(n)).ToArray());
                            if (!string.IsNullOrEmpty(digits))
                            {
                                string phoneEmail = digits + "@" + phone.Domain;
                                if (!recipients.Any(x => x.Equals(phoneEmail, System.StringComparison.OrdinalIgnoreCase)))
                                {
                                    recipients.Add(phoneEmail);
                                }
                            }
                        }
                    }
                }
            }

            if (recipients.Count == 0)
            {
                return;
            }

            // The name and URL are HTML-encoded because they are placed inside the HTML body.
            string bbTitle = System.Web.HttpUtility.HtmlEncode(template.Name ?? "");
            string bbUrl = System.Web.HttpUtility.HtmlEncode(url ?? "");
            string msgPrefix = isUpdate ? "A bulletin board item has been updated:" : "A new bulletin board item has been posted:";
            string bodyMsg = msgPrefix + "<br />" + bbTitle + "<br /><br />Please sign in to view it:<br />" + bbUrl;

            // All recipients share one mail request.
            MailSender.MailRequest mrMail = new MailSender.MailRequest()
            {
                HTMLMessageString = bodyMsg,
                Recipients = recipients,
                SuccessfullSendLogPrefix = isUpdate ? "Bulletin board update notification sent to user" : "Bulletin board notification sent to user"
            };
            MailSender.SendMail(mrMail);
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Adds target='_blank' to each anchor whose matched text lacks "target=". The pattern
        /// needs at least one character of link text and, because "." does not match newlines, link
        /// text on a single line. For example, "&lt;a href='x'&gt;Go&lt;/a&gt;" becomes "&lt;a
        /// target='_blank' href='x'&gt;Go&lt;/a&gt;": Substring(2) drops "&lt;a" and keeps the
        /// rest.
        /// </summary>
        private string TransformLinksToBlankTarget(String body)
        {
            System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex(
            "<a[\\s]+([^>]+)>((?:.(?!\\<\\/a\\>))*.)</a>");

            System.Text.RegularExpressions.Match myMatch = rx.Match(body);
            List<String> uniqueMatches = new List<string>();
            // A failed Match has an empty Value, which ends the loop.
            while (!String.IsNullOrEmpty(myMatch.Value))
            {
                uniqueMatches.Add(myMatch.Value);
                myMatch = myMatch.NextMatch();
            };
            String newbody = body;

            foreach (String mat in uniqueMatches)
            {
                if (!mat.Contains("target="))
                {
                    String newStr = "<a target='_blank'" + mat.Substring(2);

                    // Replace changes every identical occurrence at once, so a repeated anchor in
                    // the list does no further harm.
                    newbody = newbody.Replace(mat, newStr);
                }
            }


            return newbody;

        }

        /// <summary>
        /// Adds the img-fluid class to every img tag while keeping any existing classes. Only the
        /// first class attribute in each tag is considered.
        /// </summary>
        private string TransformImagesToFluid(String body)
        {
            if (String.IsNullOrEmpty(body))
            {
                return body;
            };

            System.Text.RegularExpressions.Regex rxImage = new System.Text.RegularExpressions.Regex(
                "<img\\b[^>]*>",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);

            var classPattern = new System.Text.RegularExpressions.Regex(
                "\\bclass\\s*=\\s*(?:(?<quote>[\"'])(?<value>.*?)\\k<quote>|(?<value>[^\\s>]+))",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);

            return rxImage.Replace(
                body,
                imageMatch =>
                {
                    var tag = imageMatch.Value;
                    var classMatch = classPattern.Match(tag);

                    if (!classMatch.Success)
                    {
                        // Inserting after the four characters "<img" turns "<img src='a.png'>"
                        // into "<img class=\"img-fluid\" src='a.png'>".
                        return tag.Insert(4, " class=\"img-fluid\"");
                    }

                    var classValue = classMatch.Groups["value"].Value;
                    // Matching whole words only means a class such as "img-fluid-x" does not count
                    // as img-fluid.
                    var hasImgFluid = System.Text.RegularExpressions.Regex.IsMatch(
                        classValue,
                        "(?:^|\\s)img-fluid(?:\\s|$)",
                        System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                    if (hasImgFluid)
                    {
                        return tag;
                    }

                    // A value of "photo " becomes "photo img-fluid".
                    var newClassValue = string.IsNullOrWhiteSpace(classValue)
                        ? "img-fluid"
                        : classValue.TrimEnd() + " img-fluid";

                    // For a quoted value only the text between the quotes is replaced, so the
                    // original quote character is kept. An unquoted class=photo is rewritten as
                    // class="photo img-fluid".
                    if (classMatch.Groups["quote"].Success)
                    {
                        var valueGroup = classMatch.Groups["value"];
                        return tag.Substring(0, valueGroup.Index)
                            + newClassValue
                            + tag.Substring(valueGroup.Index + valueGroup.Length);
                    }

                    var replacement = "class=\"" + newClassValue + "\"";
                    return tag.Substring(0, classMatch.Index)
                        + replacement
                        + tag.Substring(classMatch.Index + classMatch.Length);
                });
        }


    }
}
