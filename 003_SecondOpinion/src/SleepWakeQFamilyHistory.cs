/*
 * Holds a family-history record: one yes/no flag for each close relative (son, daughter, brother,
 * sister, father, mother), free text for anyone else, and a reference to a Document. It is a plain
 * data object mapped to the table named below, with no logic or validation.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion {
    /// <summary>
    /// Binary serialization walks every field, so the Document referenced below must also be
    /// serializable for an instance to serialize.
    /// </summary>
    [Serializable]
    [Table("sleepwakeqfamilyhistory")]
    public class SleepWakeQFamilyHistory
    {
        private int _sleepWakeQFamilyHistoryID;
        /// <summary>
        /// Each flag defaults to false, so a relative never set reads as not flagged.
        /// </summary>
        private bool _son;
        private bool _daughter;
        private bool _brother;
        private bool _sister;
        private bool _father;
        private bool _mother;
        /// <summary>
        /// Stays null until assigned.
        /// </summary>
        private String _other;
        private Document _document;

        public SleepWakeQFamilyHistory() { }

        /// <summary>
        /// Marks this ID as the row's primary key.
        /// </summary>
        [Key]
        public int SleepWakeQFamilyHistoryID
        {
            get { return this._sleepWakeQFamilyHistoryID; }
            set { this._sleepWakeQFamilyHistoryID = value; }
        }

        public bool Son
        {
            get { return this._son; }
            set { this._son = value; }
        }

        public bool Daughter
        {
            get { return this._daughter; }
            set { this._daughter = value; }
        }

        public bool Brother
        {
            get { return this._brother; }
            set { this._brother = value; }
        }

        public bool Sister
        {
            get { return this._sister; }
            set { this._sister = value; }
        }

        public bool Father
        {
            get { return this._father; }
            set { this._father = value; }
        }

        public bool Mother
        {
            get { return this._mother; }
            set { this._mother = value; }
        }

        public String Other
        {
            get { return this._other; }
            set { this._other = value; }
        }

        /// <summary>
        /// No foreign-key ID property is declared here, so the link exists only through this
        /// reference.
        /// </summary>
        public virtual Document document
        {
            get { return this._document; }
            set { this._document = value; }
        }
    }
}
