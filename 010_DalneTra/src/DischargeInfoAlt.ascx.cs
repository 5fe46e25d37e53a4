/*
 * Shows and edits one HTML discharge text for the page's current document, toggling a read panel
 * and an edit panel as the hosting _default page changes edit mode. load fills the editor and an
 * encoded read label from the document's DischargeInfoAlternative row, then syncs the panels and
 * builds the template links; submit writes the editor text back, creating the row when none
 * exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SecondOpinion;
using System.Text.RegularExpressions;

namespace DalneTra
{
	public partial class DischargeInfoAlt : SOBaseUserControl
	{
		private bool InEditMode
		{
			get { return FormBasePage.InEditMode; }
		}

		/// <summary>
		/// Reads and writes straight through to FormBasePage, so this control and the other form
		/// controls share one document.
		/// </summary>
		private Document Document
		{
			get
			{
				return FormBasePage.Document;
			}
			set
			{
				FormBasePage.Document = value;
			}
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			_default d = (_default)this.Page;
			// The cast needs the host to be a _default page, or it throws InvalidCastException;
			// the handler only fires on later mode changes, which is why load calls
			// EditModeChanged itself.
			d.EditModeChanged += new EventHandler(EditModeChanged);
		}


		protected void EditModeChanged(object sender, EventArgs e)
		{
			changeViewPanels();
		}

		private void changeViewPanels()
		{
			// Exactly one of the two panels is visible at a time.
			pnlEdit.Visible = InEditMode;
			pnlRead.Visible = !InEditMode;

		}

		private string buildLabelForCheckBoxes(List<CheckBox> checkBoxes)
		{
			var result = new System.Text.StringBuilder();
			foreach (CheckBox cb in checkBoxes)
			{
				if (cb.Checked)
				{
					result.Append(cb.Text + ", ");
				}
			}
			return result.ToString().TrimEnd(' ').TrimEnd(',');
		}

		public void load()
		{
			bool qaCommentFound = false;
			string qaComment = "";
			if (Document != null)
			{
				DischargeInfoAlternative disAlt = null;
				using (UnitOfWorkScope scope = new UnitOfWorkScope())
				{
					//load discharge info
					disAlt = scope.DbContext.DischargeInfoAlternatives.Where(e => e.DocumentID == Document.DocumentID).FirstOrDefault();
					if (disAlt != null)
					{
						qaCommentFound = true;
						qaComment = disAlt.QAComment;
						
						// The editor gets the stored HTML as is, while the read label gets it
						// decoded and then re-encoded, so markup such as <b> is displayed as
						// literal text rather than rendered.
						lblDiscInfoAlt.Text = HttpUtility.HtmlEncode(HttpUtility.HtmlDecode(txtDiscInfoAltBody.Text = disAlt.DiscInfo));

					}
					else
                    {
						// With no saved row, the editor starts with an opening font tag, so new
						// text begins in that font.
						txtDiscInfoAltBody.Text = "<font face=\"verdana\" size=\"3\">";
                    }
				}
			}

			//load qacomment
			if (qaCommentFound)
			{
				txtQA.Text = qaComment;
				lblQA.Text = HttpUtility.HtmlEncode(qaComment);
			}

			// Syncs the panels with the current edit mode on first load.
			EditModeChanged(new object(), new EventArgs());

			int siteId = this.site.SiteID;
			// A session site with ID 0 falls back to the site selected on the page.
			if (siteId == 0)
				siteId = ((_default)this.Page).selectedSiteId;

			this.setRestrictions(siteId, "Discharge", "");
		}

		public bool submit()
		{
			
				DischargeInfoAlternative disAlt = null;
				// Document must be non-null here, since DocumentID is read without a check.
				int documentID = Document.DocumentID;
				// A document with ID 0 or below is not saved, yet submit still returns true.
				if (documentID > 0)
				{
					using (UnitOfWorkScope scope = new UnitOfWorkScope())
					{
						disAlt = scope.DbContext.DischargeInfoAlternatives.Where(e => e.DocumentID == documentID).FirstOrDefault();
						if (disAlt == null)
						{
							disAlt = scope.DbContext.Create<DischargeInfoAlternative>();
							disAlt.DocumentID = documentID;
							scope.DbContext.Add<DischargeInfoAlternative>(disAlt);
						}

						// Strips each id and class attribute with a quoted value, for example <p
						// class="x">Hi</p> becomes <p >Hi</p>.
						disAlt.DiscInfo = string.IsNullOrEmpty(txtDiscInfoAltBody.Text) ? txtDiscInfoAltBody.Text : Regex.Replace(txtDiscInfoAltBody.Text, "(id=(\"(.*?)\"|'(.*?)')|class=(\"(.*?)\"|'(.*?)'))", "");

						scope.SaveChanges();
					}
				}

				return true;
			
		}

		public void setRestrictions(int siteId, string templateType, string specialtyID, bool showMyTemplates = true)
		{
			// An empty specialty is replaced by the ID of the first specialty named Forensic.
			if (specialtyID == "")
			{
				var specialtyName = "Forensic";
				using (SecondOpinion.UnitOfWorkScope scope = new SecondOpinion.UnitOfWorkScope())
				{
					specialtyID = scope.DbContext.Specialties.Where(x => x.Name == specialtyName)
						 .Select(x => x.SpecialtyID)
						 .FirstOrDefault()
						 .ToString();
				}
			}

			string showMyTemplatesValue = "1";
			if (!showMyTemplates)
			{
				showMyTemplatesValue = "0";
				//hide plus button
				hrefDiscInfoAltSaveTemplate.Style.Add("display", "none");
			}
			hrefDiscInfoAltSaveTemplate.Attributes.Add("href", ResolveUrl("~/template.aspx?parentId=1&data=1&specialtyID=" + specialtyID));
			// The select link carries the site, template type, specialty and the 1 or 0 flag,
			// while the save link carries only the specialty.
			hrefDiscInfoAltSelectFromTemplates.Attributes.Add("href", ResolveUrl("~/DynamicSelectFromTemplates.aspx?siteID=" + siteId + "&templateType=" + templateType + "&specialtyID=" + specialtyID + "&showMyTemplates=" + showMyTemplatesValue));
		}


		/// <summary>
		/// Creates and stores a new Site on first read, so the getter does not return null; the
		/// "site" session key is also used by SelTemplateControl.
		/// </summary>
		private Site site
		{
			get
			{
				if (Session["site"] == null)
					Session["site"] = new Site();
				return (Site)Session["site"];
			}
			set
			{
				Session["site"] = value;
			}
		}


	} // end of class
} // end of namespace
