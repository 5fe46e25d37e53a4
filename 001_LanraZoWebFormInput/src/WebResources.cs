using System.Web.UI;

// The client script of FormInputManager, embedded under this name (see LanraZo.Web.FormInput.csproj).
[assembly: WebResource("LanraZo.Web.FormInput.forminput.js", "text/javascript")]
