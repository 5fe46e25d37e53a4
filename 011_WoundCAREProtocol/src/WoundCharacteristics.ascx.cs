/*
 * Code-behind for a user control that edits and shows one wound-characteristics record per
 * document. load fills each text box with its stored value, each read-only label with the
 * HTML-encoded value and the QA comment, and fills the odor and peri-wound list boxes through
 * CategoryHandler. submit saves in three steps: the plain text fields, then the list-box
 * selections turned into stored values, then a fresh load of the row that receives those values.
 * The host page's EditModeChanged event swaps the edit and read panels, and load calls the handler
 * directly to keep them in step.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using LanraZo.Web;
using System.Web.UI;
using SecondOpinion;
using System.Web.UI.WebControls;
using LanraZo.Web.FormInput;
using System.Data.Entity.Validation;
using System.Web.Script.Serialization;

namespace WoundCAREProtocol
{
    public partial class WoundCharacteristics : SOBaseUserControl
    {
        /// <summary>
        /// Mode and document come from the hosting form page and are shared with its other
        /// controls.
        /// </summary>
        private bool InEditMode { get { return FormBasePage.InEditMode; } }
        private Document Document { get { return FormBasePage.Document; } set { FormBasePage.Document = value; } }
     
        protected void Page_Load(object sender, EventArgs e)
        {
            ((_default)this.Page).EditModeChanged += EditModeChanged;
           
        }

        protected void EditModeChanged(object sender, EventArgs e)
        {
            changeViewPanels();
        }

        private void changeViewPanels()
        {
            pnlEdit.Visible = this.InEditMode;
            pnlRead.Visible = !this.InEditMode;
        }

        public void load()
        {
            bool flg = false;
            string comment = "";

            WCharacteristics wchars =null;

            using (var unit = new UnitOfWorkScope())
            {


                // With no document, no query runs and the controls keep their current contents.
                if (Document != null)
                {
                    wchars = unit.DbContext.WCharacteristicss
                        .Where(e => e.DocumentID == Document.DocumentID)
                        .FirstOrDefault();
                    if(wchars != null) {
                        flg = true;
                        comment = wchars.QAComment;

                        
                        txtWoundDimens.Text = wchars.WoundDimens;
                        lblWoundDimens.Text = HttpUtility.HtmlEncode(wchars.WoundDimens);
                        txtWoundLocation.Text = wchars.WoundLocation;
                        lblWoundLocation.Text = HttpUtility.HtmlEncode(wchars.WoundLocation);
                        txtWoundColor.Text = wchars.WoundColor;
                        lblWoundColor.Text = HttpUtility.HtmlEncode(wchars.WoundColor);
                        txtWoundColorDesc.Text = wchars.WoundColorDesc;
                        lblWoundColorDesc.Text = HttpUtility.HtmlEncode(wchars.WoundColorDesc);
                        txtWoundOdorDesc.Text = wchars.WoundOdorDesc;
                        lblWoundOdorDesc.Text = HttpUtility.HtmlEncode(wchars.WoundOdorDesc);
                        txtWoundDrainageColor.Text = wchars.WoundDrainageColor;
                        lblWoundDrainageColor.Text = HttpUtility.HtmlEncode(wchars.WoundDrainageColor);
                        txtWoundDrainageConsistency.Text = wchars.WoundDrainageConsistency;
                        lblWoundDrainageConsistency.Text = HttpUtility.HtmlEncode(wchars.WoundDrainageConsistency);
                        txtPeriWoundDesc.Text = wchars.PeriWoundDesc;
                        lblPeriWoundDesc.Text = HttpUtility.HtmlEncode(wchars.PeriWoundDesc);
                        txtCharOfPain.Text = wchars.CharOfPain;
                        lblCharOfPain.Text = HttpUtility.HtmlEncode(wchars.CharOfPain);
                        txtLevelOfPain.Text = wchars.LevelOfPain;
                        lblLevelOfPain.Text = HttpUtility.HtmlEncode(wchars.LevelOfPain);
                    
                    }
                
                }

            }

            if(flg)
            {
                txtQA.Text = comment;
                lblQA.Text = HttpUtility.HtmlEncode(comment);
            }

            // CategoryHandler.LoadListBoxValues gets the list box, its companion text box and the
            // stored value, and the text it returns becomes the read label. This runs only when a
            // row was found.
            if (wchars != null)
            {
                lblWoundOdor.Text = CategoryHandler.LoadListBoxValues(lstWoundOdors, txtWoundOdor, wchars.WoundOdor);
                lblPeriWound.Text = CategoryHandler.LoadListBoxValues(lstPeriWound, txtPeriWound, wchars.PeriWound);
            }

          

            EditModeChanged(new object(), new EventArgs());

        }

        public bool submit()
        {
            // Requires Document to be set; a non-positive ID skips all saving, and the method
            // returns true.
            int documentID = Document.DocumentID;
            WCharacteristics wchars = null;  

            using (var unit = new UnitOfWorkScope())
            {
                if(documentID > 0)
                {
                    wchars = unit.DbContext.WCharacteristicss
                                .Where(e => e.DocumentID == documentID)
                                .FirstOrDefault();

                    // The first submit for a document inserts and commits the row here. The third
                    // step depends on this, because its reload by DocumentID would otherwise find
                    // nothing.
                    if (wchars == null)
                    {
                        wchars = unit.DbContext.Create<WCharacteristics>();
                        wchars.DocumentID = documentID;
                        unit.DbContext.Add(wchars);
                    }
                   
                    // Text boxes are copied as typed; the list-box fields are left for the later
                    // steps.
                    wchars.WoundDimens = txtWoundDimens.Text;
                    lblWoundDimens.Text = HttpUtility.HtmlEncode(txtWoundDimens.Text);
                    wchars.WoundLocation = txtWoundLocation.Text;
                    wchars.WoundColor = txtWoundColor.Text;
                    wchars.WoundColorDesc = txtWoundColorDesc.Text;
                    wchars.WoundOdorDesc = txtWoundOdorDesc.Text;
                    wchars.WoundDrainageColor = txtWoundDrainageColor.Text;
                    wchars.WoundDrainageConsistency = txtWoundDrainageConsistency.Text;
                    wchars.PeriWoundDesc = txtPeriWoundDesc.Text;
                    wchars.CharOfPain = txtCharOfPain.Text;
                    wchars.LevelOfPain = txtLevelOfPain.Text;
                    unit.SaveChanges();
    

                }

            }

            // wchars is null here only when the ID was not positive.
            if (wchars == null)
                return true;

            // CategoryHandler.SaveListBoxValues gets the list box, its text box, this control's
            // child controls and this open unit. Its results are only set on the in-memory record
            // and reach the database in the next step.
            using(var unit = new  SecondOpinion.UnitOfWorkScope())
            {

                // Save Odor values
                wchars.WoundOdor = CategoryHandler.SaveListBoxValues(lstWoundOdors,txtWoundOdor , this.Controls , unit);

                // Save Peri Wound values
                wchars.PeriWound = CategoryHandler.SaveListBoxValues(lstPeriWound, txtPeriWound, this.Controls, unit);


            }


            using(var unit = new UnitOfWorkScope())
            {

                // Reloads the row in a new scope and has CategoryHandler.SaveToDb merge the
                // in-memory record into it, given the key property name, then commits.
                var wCharsDb = unit.DbContext.WCharacteristicss.Where(a => a.DocumentID == wchars.DocumentID).FirstOrDefault();
                wCharsDb = (WCharacteristics)CategoryHandler.SaveToDb(wCharsDb, wchars, "WCharacteristicsID");
               

                unit.DbContext.SaveChanges();
            }

            
            return true;
        }

       
    }


}
