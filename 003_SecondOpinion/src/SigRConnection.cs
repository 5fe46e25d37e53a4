/*
 * Maps one row of the sigrconnection table through data annotations, holding a connection
 * identifier, three group names, free-form metadata and an update time, tied to a user.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    [Table("sigrconnection")]
    [Serializable]
    public class SigRConnection
    {


        public SigRConnection()
        {

        }

        /// <summary>
        /// The Key attribute makes SigRID the table's primary key.
        /// </summary>
        [Key]
        public int SigRID { get; set; }
        public string ConnectionId { get; set; }
        public string DashGroup { get; set; }
        public string FormGroup { get; set; }
        public string ChatTopicGroup { get; set; }

        public string MetaData { get; set; }

        public DateTime updatedDate { get; set; }

        public virtual User User { get; set; }

    }
}
