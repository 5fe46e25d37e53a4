namespace SecondOpinion
{
  public partial class AddressesControl
  {
    protected global::System.Web.UI.ScriptManagerProxy ScriptManagerProxy1;

    protected global::System.Web.UI.UpdatePanel UpdatePanel1;

    protected global::LanraZo.Web.FormInput.FormInputField fldAddresses;

    protected global::System.Web.UI.WebControls.ListView lstvAddresses;
  }
}
