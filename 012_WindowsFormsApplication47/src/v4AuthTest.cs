/*
 * Authenticates a token when the form loads: Auth finds the device row holding it and returns that
 * row's authorized user only if the row was updated within the last day, after storing the user's
 * peer-review attribute in the shared bus session; otherwise, or on any exception, it returns
 * null.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SecondOpinion;

namespace WindowsFormsApplication47
{
    public partial class v4AuthTest : Form
    {
        public v4AuthTest()
        {
            InitializeComponent();
        }

        private void v4AuthTest_Load(object sender, EventArgs e)
        {
            // Auth queries through this scope's DbContext, so it must run before the scope is
            // disposed.
            using(UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                string token = "YOUR_AUTH_TOKEN";
                SecondOpinion.User userToReturn = Auth(token, unitOfWork);
            }
        }

        public static User Auth(string AuthToken, UnitOfWorkScope unitOfWork)
        {
            try
            {
                if (String.IsNullOrEmpty(AuthToken))
                {
                    return null;
                }
                else
                {
                    RstDevice existingDevice = unitOfWork.DbContext.RstDevices.Where(d => d.AuthToken == AuthToken).FirstOrDefault();
                    if (existingDevice != null)
                    {
                        int minutes = 1440;
                        // 1440 minutes times 600,000,000 ticks per minute gives 864,000,000,000
                        // ticks (24 hours); the L suffix keeps this product in long, beyond int
                        // range.
                        long maxAgeTicks = minutes * 600000000L;
                        if (DateTime.Now.Ticks - existingDevice.UpdatedDt.Ticks < maxAgeTicks)
                        {
                            SecondOpinionBus.Instance.SetSessionVar_UserHasPeerReviewAttr(existingDevice.AuthorizedUser.PeerReviewAttr);
                            return existingDevice.AuthorizedUser;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }
    }
}
