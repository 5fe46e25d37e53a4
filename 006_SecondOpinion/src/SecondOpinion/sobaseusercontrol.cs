/*
 * Base for user controls that reads the signed-in user ID from session and reaches the hosting
 * page, typed as SOBasePage or SOFormBasePage, along with that page's Bus.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace SecondOpinion
{
    public class SOBaseUserControl : System.Web.UI.UserControl
    {
        #region Properties

        protected int _CurrentUserID = -1;
        public int CurrentUserID
        {
            get
            {
                // Session is read only while the cached value is negative, so -1 means not yet
                // known and is checked again on each get; once an ID is cached, later session
                // changes in this request are not seen unless the setter resets it.
                if (_CurrentUserID < 0 && Session["UserID"] != null)
                    _CurrentUserID = Convert.ToInt32(Session["UserID"]);
                return _CurrentUserID;
            }

            set
            {
                _CurrentUserID = value;
            }
        }

        public SOBasePage BasePage
        {
            get
            {
                // Throws ApplicationException when the control sits on a page of another type, so
                // Bus fails the same way.
                if (Page is SOBasePage)
                    return Page as SOBasePage;
                else
                    throw new System.ApplicationException("The base must be derived from SOBasePage.");
            }
        }

        public SOFormBasePage FormBasePage
        {
            get
            {
                if (Page is SOFormBasePage)
                    return Page as SOFormBasePage;
                else
                    throw new System.ApplicationException("The base must be derived from SOFormBasePage.");
            }
        }

        public ISecondOpinionBus Bus
        {
            get
            {
                return BasePage.Bus;
            }
        }

        #endregion Properties
    }
}
