/*
 * Entity Framework maps this entity to the WoundCAREProtocol table. It holds only the integer key,
 * which the Key attribute makes the primary key, and the class is marked Serializable.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace WoundCAREProtocol
{    
    [Table("WoundCAREProtocol")]
    [global::System.Serializable]
    public class WoundCAREProtocol
    {
        public WoundCAREProtocol()
        {
        }


        [global::System.ComponentModel.DataAnnotations.KeyAttribute()]
        public int WoundCAREProtocolID { get; set; }
    }
}
