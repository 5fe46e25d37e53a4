<%@ Control Language="C#" Inherits="SecondOpinion.ViewDocumentHeader" %>
<%@ Register TagPrefix="uc" TagName="ContactInfoUserControl" Src="~/ContactInfoUserControl.ascx" %>
<asp:Panel ID="pnlOpenHeader" runat="server" Visible="false">
  <table>
    <tr id="trPatID" runat="server"><th>Patient</th><td><asp:Label ID="lblPatientName" runat="server" /> (ID <asp:Label ID="lblVisibleID" runat="server" />)</td></tr>
    <tr id="trRef" runat="server"><th>Referral ID</th><td><asp:Label ID="lblRefID" runat="server" /></td></tr>
    <tr id="trSRef" runat="server"><th>Referral secondary ID</th><td><asp:Label ID="lblSRefID" runat="server" /></td></tr>
    <tr id="trCons" runat="server"><th>Consultation secondary ID</th><td><asp:Label ID="lblConsultationID" runat="server" /></td></tr>
    <tr id="trECons" runat="server"><th>Consultation ID</th><td><asp:Label ID="lblEConsultationID" runat="server" /></td></tr>
    <tr id="trGNotes" runat="server"><th>General note secondary ID</th><td><asp:Label ID="lblGNoteID" runat="server" /></td></tr>
    <tr id="trEGNotes" runat="server"><th>General note ID</th><td><asp:Label ID="lblEGNoteID" runat="server" /></td></tr>
    <tr><th>Author</th><td><asp:Label ID="lblAuthor" runat="server" /> <uc:ContactInfoUserControl ID="ContactInfoUserControl1" runat="server" /></td></tr>
    <tr><th>Created</th><td><asp:Label ID="lblCreatedDt" runat="server" /></td></tr>
    <tr><th>Description</th><td><asp:Label ID="lblDescription" runat="server" /> <asp:ImageButton ID="btnEditDescription" runat="server" AlternateText="Edit description" OnClientClick="return false;" /></td></tr>
    <tr><td></td><td id="tdEditDescription" runat="server"><asp:Label runat="server" AssociatedControlID="txtEditDescription" Text="New description" /> <asp:TextBox ID="txtEditDescription" runat="server" />
      <asp:Button ID="btnSubmitDescripton" runat="server" Text="Save description" OnClick="btnSubmitDescripton_Click" /> <asp:Button ID="btnCancelDescription" runat="server" Text="Cancel" OnClientClick="return false;" /></td></tr>
    <tr><th>Notes</th><td><asp:Label ID="lblNotes" runat="server" /> <asp:ImageButton ID="btnEditNotes" runat="server" AlternateText="Edit notes" OnClientClick="return false;" /></td></tr>
    <tr><td></td><td id="tdEditNotes" runat="server"><asp:Label runat="server" AssociatedControlID="txtEditNotes" Text="New notes" /> <asp:TextBox ID="txtEditNotes" runat="server" TextMode="MultiLine" />
      <asp:Button ID="btnSubmitNotes" runat="server" Text="Save notes" OnClick="btnSubmitNotes_Click" /> <asp:Button ID="btnCancelNotes" runat="server" Text="Cancel" OnClientClick="return false;" /></td></tr>
  </table>
  <asp:LinkButton ID="lnkExpCol" runat="server" Text="Expand/collapse" OnClientClick="return false;" />
</asp:Panel>
<asp:Panel ID="pnlNewHeader" runat="server" Visible="false">
  <p>New document for patient <asp:Label ID="lblPatientName2" runat="server" /> (ID <asp:Label ID="lblVisibleID2" runat="server" />)</p>
</asp:Panel>
