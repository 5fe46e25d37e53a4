using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SecondOpinion.Bus;
using SecondOpinion.DataModel;
using SecondOpinion.Dal;
using System.Net.Mail;
using log4net;
using System.Web.Security;
using System.Web.Script.Serialization;
using System.Security.Cryptography;
using LanraZo.Web;

namespace SecondOpinion
{
    public partial class dashboard : SOBasePage
    {
        /// <summary>
        /// Display row for a claimed share. Every value except CreatedDt is kept as a ready-made
        /// string. [Serializable] lets instances be stored in view state or session.
        /// </summary>
        [Serializable]
        private class SharesIHaveClaimedInfo
        {
            public string Name { get; set; }
            public DateTime CreatedDt { get; set; }
            public string ShareID { get; set; }
            public string ExpireDate { get; set; }
            public string DaysLeft { get; set; }
            public string Active { get; set; }
            public string ActiveString { get; set; }
        }
    }
}
