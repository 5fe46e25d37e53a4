namespace SecondOpinion {

    public partial class ViewDocumentHeader {

        protected global::System.Web.UI.WebControls.Panel pnlOpenHeader;

        protected global::System.Web.UI.WebControls.Label lblPatientName;

        protected global::System.Web.UI.WebControls.Label lblAuthor;

        protected global::SecondOpinion.ContactInfoUserControl ContactInfoUserControl1;

        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdEditDescription;

        protected global::System.Web.UI.WebControls.TextBox txtEditDescription;

        protected global::System.Web.UI.WebControls.Button btnSubmitDescripton;

        protected global::System.Web.UI.WebControls.Button btnCancelDescription;

        protected global::System.Web.UI.WebControls.Label lblDescription;

        protected global::System.Web.UI.WebControls.ImageButton btnEditDescription;

        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdEditNotes;

        protected global::System.Web.UI.WebControls.TextBox txtEditNotes;

        protected global::System.Web.UI.WebControls.Button btnSubmitNotes;

        protected global::System.Web.UI.WebControls.Button btnCancelNotes;

        protected global::System.Web.UI.WebControls.Label lblNotes;

        protected global::System.Web.UI.WebControls.ImageButton btnEditNotes;

        protected global::System.Web.UI.WebControls.Label lblCreatedDt;

        protected global::System.Web.UI.WebControls.LinkButton lnkExpCol;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow trPatID;

        protected global::System.Web.UI.WebControls.Label lblVisibleID;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow trSRef;

        protected global::System.Web.UI.WebControls.Label lblSRefID;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow trRef;

        protected global::System.Web.UI.WebControls.Label lblRefID;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow trCons;

        protected global::System.Web.UI.WebControls.Label lblConsultationID;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow trECons;

        protected global::System.Web.UI.WebControls.Label lblEConsultationID;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow trGNotes;

        protected global::System.Web.UI.WebControls.Label lblGNoteID;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow trEGNotes;

        protected global::System.Web.UI.WebControls.Label lblEGNoteID;

        protected global::System.Web.UI.WebControls.Panel pnlNewHeader;

        protected global::System.Web.UI.WebControls.Label lblPatientName2;

        protected global::System.Web.UI.WebControls.Label lblVisibleID2;
    }
}
