/*
 * Entity mapped to the wdiagrams table, keyed by WDiagramsID, pairing stored diagram text with a
 * document ID.
 */
using System;
using System.Web;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace WoundCAREProtocol
{
    [Serializable]
    [Table("wdiagrams")]
    public class WDiagrams
    {

        [Key]
        public int WDiagramsID {get; set; }
        public int DocumentID { get; set; }
        public string Diagrams { get; set; }

    }


  
}
