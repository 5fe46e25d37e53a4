using System.Data.Entity;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Web.UI;
using System.Web.UI.WebControls;
using Newtonsoft.Json;
using myLFLib;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Utilities.Encoders;
using Microsoft.AspNet.SignalR;
using SecondOpinion.SignalRHubs;
using Org.BouncyCastle.Utilities;
using System.Net.Http.Headers;

namespace SecondOpinion.bStrap2.epic
{
    public partial class oauth2_nonprod
    {
        /// <summary>
        /// Control declarations.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
