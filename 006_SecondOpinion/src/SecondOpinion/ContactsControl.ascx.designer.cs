namespace SecondOpinion
{
    public partial class ContactsControl
    {
        protected global::System.Web.UI.ScriptManagerProxy ScriptManagerProxy1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.ListView lstvContacts;
    }
}
