<%@ Control Language="C#" Inherits="FormPlugin_XRay.ViewDocumentHeader" %>
<%@ Register TagPrefix="uc" TagName="ContactInfoUserControl" Src="ContactInfoUserControl.ascx" %>
<asp:Panel ID="pnlOpenHeader" runat="server">
  <table>
    <tr><td>Patient</td><td><asp:Label ID="lblPatientName" runat="server" /></td></tr>
    <tr><td>Author</td><td><asp:Label ID="lblAuthor" runat="server" /> <uc:ContactInfoUserControl ID="ContactInfoUserControl1" runat="server" /></td></tr>
    <tr><td>Description</td><td id="tdEditDescription" runat="server"><asp:TextBox ID="txtEditDescription" runat="server" /> <asp:Button ID="btnSubmitDescripton" runat="server" Text="Save" OnClick="btnSubmitDescripton_Click" /> <asp:Button ID="btnCancelDescription" runat="server" Text="Cancel" /></td>
      <td><asp:Label ID="lblDescription" runat="server" /> <asp:ImageButton ID="btnEditDescription" runat="server" AlternateText="Edit" /></td></tr>
    <tr><td>Notes</td><td id="tdEditNotes" runat="server"><asp:TextBox ID="txtEditNotes" runat="server" TextMode="MultiLine" /> <asp:Button ID="btnSubmitNotes" runat="server" Text="Save" OnClick="btnSubmitNotes_Click" /> <asp:Button ID="btnCancelNotes" runat="server" Text="Cancel" /></td>
      <td><asp:Label ID="lblNotes" runat="server" /> <asp:ImageButton ID="btnEditNotes" runat="server" AlternateText="Edit" /></td></tr>
    <tr><td>Created</td><td><asp:Label ID="lblCreatedDt" runat="server" /> <asp:LinkButton ID="lnkExpCol" runat="server" Text="More" /></td></tr>
    <tr id="trPatID" runat="server"><td>Patient ID</td><td><asp:Label ID="lblVisibleID" runat="server" /></td></tr>
    <tr id="trSRef" runat="server"><td>Second opinion referral</td><td><asp:Label ID="lblSRefID" runat="server" /></td></tr>
    <tr id="trRef" runat="server"><td>Referral</td><td><asp:Label ID="lblRefID" runat="server" /></td></tr>
    <tr id="trCons" runat="server"><td>Consultation</td><td><asp:Label ID="lblConsultationID" runat="server" /></td></tr>
    <tr id="trECons" runat="server"><td>E-consultation</td><td><asp:Label ID="lblEConsultationID" runat="server" /></td></tr>
    <tr id="trGNotes" runat="server"><td>General notes</td><td><asp:Label ID="lblGNoteID" runat="server" /></td></tr>
    <tr id="trEGNotes" runat="server"><td>E-general notes</td><td><asp:Label ID="lblEGNoteID" runat="server" /></td></tr>
  </table>
</asp:Panel>
<asp:Panel ID="pnlNewHeader" runat="server">
  <p>Patient: <asp:Label ID="lblPatientName2" runat="server" /> (<asp:Label ID="lblVisibleID2" runat="server" />)</p>
</asp:Panel>
