/*
 * Declares ObjectInfo, a serializable data holder nested inside the partial utility web service,
 * carrying site, element, object, document and referral identifiers as plain get/set properties
 * with no validation or logic.
 */
using System;
using System.Web;
using System.Web.Services;

using System.IO.Compression;
using System.Net.Mail;
using System.Xml.Serialization;
using System.Security.Cryptography;

using System.Web.Script.Serialization;
using System.Web.Script.Services;

using LanraZo.Util;


using SecondOpinion.Dal;
using SecondOpinion.Bus;
using SecondOpinion.DataModel;

using EHSNetVscan;
using log4net;
using log4net.Config;
using Microsoft.AspNet.SignalR;
using LanraZo.Web.FormInput;
using PayPal;

using ICSharpCode.SharpZipLib.Zip;
using Spire.Pdf;
using Spire.Pdf.Graphics;

using System.Security.Authentication;
using MySql.Data.MySqlClient;
using System.DirectoryServices;

namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        #region Boiler-plate methods
        [Serializable]
        public partial class ObjectInfo
        {
            /// <summary>
            /// Held as one string rather than a list; nothing here parses or checks its format.
            /// </summary>
            public string AllParentSiteIds { get; set; }
            public int SiteID { get; set; }
            public string ElementID { get; set; }
            public int ObjectID { get; set; }
            /// <summary>
            /// Free-text companion to ObjectID; nothing here ties its value to that number.
            /// </summary>
            public string ObjectIDType { get; set; }
            public int DocumentID { get; set; }
            public int ReferralID { get; set; }
        }
        #endregion
    }
}
