/*
 * Represents one uploaded file mapped to the "upload" table: its name, checksum, path, free-text
 * tags, notes and description, a launching user ID, links to a patient, referral, site, document
 * type and author, and timestamps. Each property passes straight through to a private backing
 * field with no validation, so any value, null strings included, is stored as given.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    [Serializable]
    [Table("upload")]
    public class Upload
    {
        /// <summary>
        /// No field has an initializer, so until set, strings and references are null, ints are
        /// zero and dates are DateTime.MinValue.
        /// </summary>
        private int uploadID;

        private string filename;

        private string checkSum;

        private string uploadPath;

        private string tags;

        private string notes;

        private string description;

        private int launchingUserID;

        private Patient patient;

        private Referral referral;

        private Site site;

        private DocumentType documentType;

        private User author;

        private DateTime createdDt;

        private DateTime updatedDt;

        /// <summary>
        /// Key marks UploadID as the primary key for the table mapping.
        /// </summary>
        [Key]        
        public int UploadID
        {           
            get { return uploadID; }
            set { uploadID = value; }
        }
        
        public string Filename
        {
            get { return filename; }
            set { filename = value; }
        }
        
        public string CheckSum
        {
            get { return checkSum; }
            set { checkSum = value; }
        }

        public string UploadPath
        {
            get { return uploadPath; }
            set { uploadPath = value; }
        }

        public string Tags
        {
            get { return tags; }
            set { tags = value; }
        }

        public string Notes
        {
            get { return notes; }
            set { notes = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// This is a bare integer kept apart from the Author reference, and this class does nothing
        /// to keep the two in step.
        /// </summary>
        public int LaunchingUserID
        {
            get { return launchingUserID; }
            set { launchingUserID = value; }
        }

        public virtual Patient Patient
        {
            get { return patient; }
            set { patient = value; }
        }

        public virtual Referral Referral
        {
            get { return referral; }
            set { referral = value; }
        }

        public virtual Site Site
        {
            get { return site; }
            set { site = value; }
        }

        public virtual DocumentType DocumentType
        {
            get { return documentType; }
            set { documentType = value; }
        }
        
        /// <summary>
        /// Unlike Patient, Referral, Site and DocumentType, Author is not virtual, so a subclass
        /// cannot override it.
        /// </summary>
        public User Author
        {
            get { return author; }
            set { author = value; }
        }

        public DateTime CreatedDt
        {
            get { return createdDt; }
            set { createdDt = value; }
        }

        public DateTime UpdatedDt
        {
            get { return updatedDt; }
            set { updatedDt = value; }
        }
    }
}
