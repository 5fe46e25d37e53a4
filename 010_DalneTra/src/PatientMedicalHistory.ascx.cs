/*
 * Code-behind for a user control that shows and edits a document's medical history record,
 * switching between a read-only panel and an edit panel. load looks up the record by the current
 * document's ID, copies each field into both its text box and its HTML-encoded label, then sets
 * the QA comment and finally panel visibility. submit does the reverse: it finds or creates the
 * record for the document, copies every edit control back onto it and saves once. The page's
 * EditModeChanged event, hooked in Page_Load, keeps the panels in step with the edit mode shared
 * through FormBasePage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using LanraZo.Web.FormInput;

namespace DalneTra
{
    public partial class PatientMedicalHistory : SecondOpinion.SOBaseUserControl
    {
        /// <summary>
        /// Read from FormBasePage on each access, so the panels follow whatever edit mode the
        /// hosting page currently holds.
        /// </summary>
        private bool InEditMode
        {
            get
            {
                return FormBasePage.InEditMode;
            }
        }

        /// <summary>
        /// The current document lives on FormBasePage, so setting it here changes it for every
        /// control that reads it there.
        /// </summary>
        private SecondOpinion.Document Document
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

        /// <summary>
        /// Casting Page to _default throws InvalidCastException if the control is hosted by any
        /// other page type. Attaching the handler on every load works because each request builds a
        /// new page and control.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ((_default)Page).EditModeChanged += new EventHandler(EditModeChanged);
        }

        /// <summary>
        /// Sender and arguments are ignored, which is why load can call this directly with
        /// throwaway values.
        /// </summary>
        protected void EditModeChanged(object sender, EventArgs e)
        {
            changeViewPanels();
        }

        /// <summary>
        /// Build a string like "Enlarged Hemorrhoid, 4th Degree, with Erythema"
        /// From a List of checkboxes that may have been checked.
        /// </summary>
        /// <param name="checkBoxes"></param>
        /// <returns></returns>
        private string buildLabelForCheckBoxes(List<CheckBox> checkBoxes)
        {
            // Example: checked boxes with Text "A" and "B" give "A, B, ", which the trims reduce
            // to "A, B". No checked boxes, or an empty list, give an empty string.
            StringBuilder sb = new StringBuilder();
            foreach (CheckBox cb in checkBoxes)
            {
                if (cb.Checked)
                {
                    sb.Append(cb.Text + ", ");
                }
            }

            // TrimEnd removes every trailing space and then every trailing comma, so a last
            // checkbox text that itself ends in spaces or commas loses those characters too.
            return sb.ToString().TrimEnd(' ').TrimEnd(',');
        }

        /// <summary>
        /// Load Data from Database
        /// </summary>
        public void load()
        {
            // Records whether a stored record was found, so the QA fields are only overwritten
            // when there is data to show.
            bool isQAset = false;
            string QAComment = "";

            using (var ctx = new UnitOfWorkScope())
            {
                // With no current document, or no stored record, every control keeps whatever it
                // already holds.
                if (Document != null)
                {
                    // FirstOrDefault takes the first row for this document if several exist, and
                    // null if none does.
                    MedicalHistory _MedicalHistory = ctx.DbContext.MedicalHistories.Where(e => e.DocumentID == Document.DocumentID).FirstOrDefault();

                    if (_MedicalHistory != null)
                    {
                        isQAset = true;
                        QAComment = _MedicalHistory.QAComment;
                        // The inner assignment yields the stored value, so the text box gets it
                        // raw for editing and the label gets the same value HTML-encoded for
                        // display.
                        lblPCP.Text = Server.HtmlEncode(txtPCP.Text = _MedicalHistory.PCP);
                        lblPCPPhone.Text = Server.HtmlEncode(txtPCPPhone.Text = _MedicalHistory.PCPPhone);
                        lblPCPAddrL1.Text = Server.HtmlEncode(txtPCPAddrL1.Text = _MedicalHistory.PCPAddrL1);
                        lblPCPAddrL2.Text = Server.HtmlEncode(txtPCPAddrL2.Text = _MedicalHistory.PCPAddrL2);
                        lblPCPCity.Text = Server.HtmlEncode(txtPCPCity.Text = _MedicalHistory.PCPCity);
                        lblPCPState.Text = Server.HtmlEncode(txtPCPState.Text = _MedicalHistory.PCPState);
                        lblPCPZip.Text = Server.HtmlEncode(txtPCPZip.Text = _MedicalHistory.PCPZip);
                        lblPCPLVst.Text = Server.HtmlEncode(txtPCPLVst.Text = _MedicalHistory.PCPLVst);

                        lblMedOther.Text = Server.HtmlEncode(txtMedOther.Text = _MedicalHistory.MedOther);
                        lblImmDesc.Text = Server.HtmlEncode(txtImmDesc.Text = _MedicalHistory.ImmDesc);
                        lblHPVVac.Text = Server.HtmlEncode(txtHPVVac.Text = _MedicalHistory.HPVVac);

                        lblPMedProb.Text = Server.HtmlEncode(txtPMedProb.Text = _MedicalHistory.PMedProb);
                        lblPHospED.Text = Server.HtmlEncode(txtPHospED.Text = _MedicalHistory.PHospED);
                        lblPSurg.Text = Server.HtmlEncode(txtPSurg.Text = _MedicalHistory.PSurg);

                        lblPInjury.Text = Server.HtmlEncode(txtPInjury.Text = _MedicalHistory.PInjury);
                        lblRInjDesc.Text = Server.HtmlEncode(txtRInjDesc.Text = _MedicalHistory.RInjDesc);

                        lblHSADesc.Text = Server.HtmlEncode(txtHSADesc.Text = _MedicalHistory.HSADesc);

                        lblMenOnset.Text = Server.HtmlEncode(txtMenOnset.Text = _MedicalHistory.MenOnset);
                        // Only ever checks the box; a stored false leaves its current state
                        // unchanged.
                        if (_MedicalHistory.MOnsetNA == true) { chkMOnsetNA.Checked = true; }


                        // MensCurr is a nullable flag mapped to three radio buttons: null selects
                        // Unset with an empty label, true selects Yes, and false selects No.
                        if (!_MedicalHistory.MensCurr.HasValue)
                        {
                            lblMensCurr.Text = "";
                            rbMensCurrUnset.Checked = true;
                        }
                        else
                        {
                            if (_MedicalHistory.MensCurr.Value && _MedicalHistory.MensCurr.HasValue)
                            {
                                lblMensCurr.Text = "Yes";
                                rbMensCurrYes.Checked = true;
                            }
                            else
                            {
                                lblMensCurr.Text = "No";
                                rbMensCurrNo.Checked = true;
                            }
                        }

                        lblLMP.Text = Server.HtmlEncode(txtLMP.Text = _MedicalHistory.LMP);
                        lblMenLMPDesc.Text = Server.HtmlEncode(txtMenLMPDesc.Text = _MedicalHistory.MenLMPDesc);

                        lblAllergies.Text = Server.HtmlEncode(txtAllergies.Text = _MedicalHistory.Allergies);
                        lblCurrentMeds.Text = Server.HtmlEncode(txtCurrentMeds.Text = _MedicalHistory.CurrMeds);
                    }
                }

            }


            //Only set if Database info exists.
            if (isQAset)
            {

                // Same chained assignment as the fields above: raw into the text box, encoded into
                // the label.
                lblQA.Text = Server.HtmlEncode(txtQA.Text = QAComment);
            }

            // Called directly so panel visibility is set right after loading, without waiting for
            // the page to raise the event.
            EditModeChanged(new object(), new System.EventArgs());
        }

        /// <summary>
        /// Submit all the data to the Database
        /// </summary>
        /// <returns></returns>
        public bool submit()
        {
            // Document is read without a check here, so a current document must already be set
            // before submit is called.
            int documentID = Document.DocumentID;

            using (var ctx = new UnitOfWorkScope())
            {
                MedicalHistory _MedicalHistory = null;

                //Only save if it's a valid documentID
                if (documentID > 0)
                {
                    // Looks up the same row load reads, keyed by DocumentID, so a second submit
                    // updates it rather than adding another.
                    _MedicalHistory = ctx.DbContext.MedicalHistories.Where(e => e.DocumentID == documentID).FirstOrDefault();

                    //If it doesn't exist create it.
                    if (_MedicalHistory == null)
                    {
                        // The new record is created and added before its fields are filled; the
                        // single SaveChanges below stores it with them.
                        _MedicalHistory = ctx.DbContext.Create<MedicalHistory>();
                        _MedicalHistory.DocumentID = documentID;
                        ctx.DbContext.Add(_MedicalHistory);
                    }

                    // Every field is overwritten from the edit controls, including ones the user
                    // did not touch; the QA comment is not written here.
                    _MedicalHistory.PCP = txtPCP.Text;
                    _MedicalHistory.PCPPhone = txtPCPPhone.Text;
                    _MedicalHistory.PCPAddrL1 = txtPCPAddrL1.Text;
                    _MedicalHistory.PCPAddrL2 = txtPCPAddrL2.Text;
                    _MedicalHistory.PCPCity = txtPCPCity.Text;
                    _MedicalHistory.PCPState = txtPCPState.Text;
                    _MedicalHistory.PCPZip = txtPCPZip.Text;
                    _MedicalHistory.PCPLVst = txtPCPLVst.Text;

                    _MedicalHistory.MedOther = txtMedOther.Text;
                    _MedicalHistory.ImmDesc = txtImmDesc.Text;
                    _MedicalHistory.HPVVac = txtHPVVac.Text;

                    _MedicalHistory.PMedProb = txtPMedProb.Text;
                    _MedicalHistory.PHospED = txtPHospED.Text;
                    _MedicalHistory.PSurg = txtPSurg.Text;

                    _MedicalHistory.PInjury = txtPInjury.Text;
                    _MedicalHistory.RInjDesc = txtRInjDesc.Text;

                    _MedicalHistory.HSADesc = txtHSADesc.Text;

                    _MedicalHistory.MenOnset = txtMenOnset.Text;
                    _MedicalHistory.MOnsetNA = chkMOnsetNA.Checked;

                    // Reverse of the load mapping: Unset stores null, otherwise the Yes button
                    // decides, so with no button checked the stored value is false.
                    if (rbMensCurrUnset.Checked)
                    {
                        //This is nulltype
                        _MedicalHistory.MensCurr = null;
                    }
                    else
                    {
                        _MedicalHistory.MensCurr = rbMensCurrYes.Checked;
                    }
                    _MedicalHistory.LMP = txtLMP.Text;
                    _MedicalHistory.MenLMPDesc = txtMenLMPDesc.Text;

                    _MedicalHistory.Allergies = txtAllergies.Text;
                    _MedicalHistory.CurrMeds = txtCurrentMeds.Text;
                    // One save covers the new or changed record, made inside the scope before it
                    // is disposed.
                    ctx.SaveChanges();
                }
            }

            // Returns true whether or not anything was saved, including when documentID is zero or
            // negative.
            return true;
        }

        /// <summary>
        /// Exactly one of the two panels is visible at a time.
        /// </summary>
        private void changeViewPanels()
        {
            //Which panel to show.
            pnlEdit.Visible = InEditMode;
            pnlRead.Visible = !InEditMode;
        }

    }
}
