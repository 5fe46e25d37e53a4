using System.Web.UI;

// The client script shared by the controls, embedded under this name (see LanraZo.Web.csproj).
[assembly: WebResource("LanraZo.Web.Common.js", "text/javascript")]
