/*
 * Entity Framework entity for the servervar table, keyed by an int ID. Each row pairs a
 * ServerVarType string with a free-form Data string.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;

namespace SecondOpinion
{
    [Serializable]
    [Table("servervar")]
    public class ServerVar
    {
        public ServerVar()
        {

        }

        [Key]
        public int ServerVarID { get; set; }

        public string ServerVarType { get; set; }

        public string Data { get; set; }
    }
}
