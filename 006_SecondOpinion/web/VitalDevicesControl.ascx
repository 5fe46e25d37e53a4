<%@ Control Language="C#" Inherits="SecondOpinion.VitalDevicesControl" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
<asp:HiddenField ID="hidIsEditing" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
  <ContentTemplate>
    <asp:ListView ID="lstvVitalDevices" runat="server" OnItemCommand="lstvVitalDevices_ItemCommand" OnItemDataBound="lstvVitalDevices_ItemDataBound" OnItemDeleting="lstvVitalDevices_ItemDeleting">
      <LayoutTemplate>
        <table><tr><th>Serial number</th><th></th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table>
        <p><asp:LinkButton ID="lnkNewVitalDevice" runat="server" CommandName="New" Text="Add a vital device" /></p>
      </LayoutTemplate>
      <EmptyDataTemplate>
        <p>No vital devices. <asp:LinkButton ID="lnkNewVitalDevice" runat="server" CommandName="New" Text="Add a vital device" /></p>
      </EmptyDataTemplate>
      <ItemTemplate>
        <tr>
          <td><fi:FormInputField ID="fldSerialNumber" runat="server"><asp:TextBox ID="txtSerialNumber" runat="server" ToolTip="Serial number" Text='<%# Eval("SerialNumber") %>' /></fi:FormInputField></td>
          <td><asp:LinkButton ID="lnkDeleteVitalDevice" runat="server" CommandName="Delete" CommandArgument='<%# Eval("VitalDeviceID") %>' Text="Remove" /></td>
        </tr>
      </ItemTemplate>
    </asp:ListView>
  </ContentTemplate>
</asp:UpdatePanel>
