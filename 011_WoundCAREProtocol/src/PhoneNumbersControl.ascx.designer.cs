namespace WoundCAREProtocol {
    
    public partial class PhoneNumbersControl {
        
        protected global::System.Web.UI.ScriptManagerProxy ScriptManagerProxy1;
        
        protected global::System.Web.UI.WebControls.HiddenField hidIsEditing;
        
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        
        protected global::LanraZo.Web.FormInput.FormInputField fldPhoneNumbers;
        
        protected global::System.Web.UI.WebControls.ListView lstvPhoneNumbers;
    }
}
