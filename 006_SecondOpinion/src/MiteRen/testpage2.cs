/*
 * Declares a page whose server controls are bound to protected fields and whose load handler is
 * empty. It also nests a payload class that implements the token payload interface from the REST
 * API code.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using MiteRen;
using SecondOpinion.SOOEMRAPI;
namespace MiteRen
{
    public class testpage2 : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected HiddenField hidCanCustomize;
        protected HiddenField isNew;
        protected TextBox ddlSAPatients_Search;
        protected TextBox ddlSAPatients2_Search;
        protected TextBox ddlZoomCalloutList_Search;
        protected TextBox txtPCP;
        protected TextBox txtPCPPhone;
        protected TextBox txtPCPAddrL1;
        protected TextBox txtPCPAddrL2;
        protected TextBox txtPCPCity;
        protected TextBox txtPCPState;
        protected TextBox txtPCPZip;
        protected TextBox txtPCPLVst;
        protected DropDownList lstParentCategory;
        protected TextBox txtNewCategory;
        protected ListBox lstCategory;
        protected ListBox lstCategoryRemoved;
        protected Button UseSelectedCategories;

        /// <summary>
        /// Holds claim values for the REST API token type. The iat, exp and iss properties use the
        /// registered JWT claim names, which the standard defines as issued-at time, expiry time
        /// and issuer; the other fields are application values.
        /// </summary>
        public class CustomJWTPayload : SecondOpinion.RESTApi.v10.SOJWT.iPayload
        {
            public string appKey { get; set; }
            public string sdkKey { get; set; }
            public string mn { get; set; }
            public string role { get; set; }
            public long iat { get; set; }
            public long exp { get; set; }
            public long tokenExp { get; set; }
            public string iss { get; set; }
        }
        /// <summary>
        /// Nothing runs on load, so the page only renders its markup with the controls declared
        /// above.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
