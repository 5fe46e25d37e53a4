/*
 * Pulls a few header values from a DICOM file into a dicomInfo struct. A DicomDecoder is given the
 * file name, and its dicomInfo list of text lines is then filtered to those containing any of
 * seven tag codes. Each field takes the first matching line and strips that line's fixed
 * tag-and-label prefix. Dates and times are read from fixed digit positions, and the patient name
 * is split on a comma.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace Uploadmanager
{
    public static class DicomHelper
    {
        #region Functions

        public static dicomInfo GetDicomInfo(string fileName)
        {
            DicomDecoder dicoder = new DicomDecoder();
            dicoder.DicomFileName = fileName;

            IList<string> dicInfo = new List<string>();

            // Matching is by substring anywhere in a line, and each field below takes the first
            // line that contains its code.
            dicInfo = dicoder.dicomInfo.Where(di => di.Contains("0020000E") || di.Contains("00100020") || di.Contains("0020000D") || di.Contains("00080020") || di.Contains("00080030") || di.Contains("00100010") || di.Contains("00100030")).ToList();

            dicomInfo dcmS = new dicomInfo();

            dcmS.SeriesUID = dicInfo.Where(di => di.Contains("0020000E")).FirstOrDefault();
            if (!string.IsNullOrEmpty(dcmS.SeriesUID))
            {
                // Trimming removes the spaces and NUL characters padding the value. If the label
                // text differs from this prefix, Replace changes nothing and the whole line is
                // kept.
                dcmS.SeriesUID = dcmS.SeriesUID.Replace("0020000E//Series Instance UID:", "").Trim(' ', '\0');
            }

            dcmS.StudyUID = dicInfo.Where(di => di.Contains("0020000D")).FirstOrDefault();
            if (!string.IsNullOrEmpty(dcmS.StudyUID))
            {
                dcmS.StudyUID = dcmS.StudyUID.Replace("0020000D//Study Instance UID:", "").Trim(' ', '\0');
            }

            dcmS.PatientID = dicInfo.Where(di => di.Contains("00100020")).FirstOrDefault();
            if (!string.IsNullOrEmpty(dcmS.PatientID))
            {
                dcmS.PatientID = dcmS.PatientID.Replace("00100020//Patient ID:", "").Trim();
            }

            string strStudyDt = dicInfo.Where(di => di.Contains("00080020")).FirstOrDefault();
            if (!string.IsNullOrEmpty(strStudyDt))
            {
                strStudyDt = strStudyDt.Replace("00080020//Study Date:", "").Trim();
            }

            string strStudyTm = dicInfo.Where(di => di.Contains("00080030")).FirstOrDefault();
            if (!string.IsNullOrEmpty(strStudyTm))
            {
                strStudyTm = strStudyTm.Replace("00080030//Study Time:", "").Trim();
            }

            // A missing date or time line leaves its string null, so .Length throws. Bad digits or
            // out-of-range values also throw. Either way the catch leaves StudyDtTm at
            // default(DateTime).
            try
            {
                if (strStudyDt.Length >= 8 && strStudyTm.Length >= 6)
                {
                    // The date is read as YYYYMMDD at offsets 0, 4 and 6, and the time as HHMMSS.
                    // Any characters after the sixth time character, such as fractional seconds,
                    // are ignored.
                    dcmS.StudyDtTm = new DateTime(int.Parse(strStudyDt.Substring(0, 4)), int.Parse(strStudyDt.Substring(4, 2)), int.Parse(strStudyDt.Substring(6, 2)), int.Parse(strStudyTm.Substring(0, 2)), int.Parse(strStudyTm.Substring(2, 2)), int.Parse(strStudyTm.Substring(4, 2)));
                }
            }
            catch (Exception e)
            {
            }

            string strPatDOB = dicInfo.Where(di => di.Contains("00100030")).FirstOrDefault();
            if (!string.IsNullOrEmpty(strPatDOB))
            {
                strPatDOB = strPatDOB.Replace("00100030//Patient's Birth Date:", "").Trim();
            }

            try
            {
                // As with the study date, a missing or malformed value leaves PatientDOB at
                // default(DateTime).
                if (strPatDOB.Length >= 8)
                {
                    dcmS.PatientDOB = new DateTime(int.Parse(strPatDOB.Substring(0, 4)), int.Parse(strPatDOB.Substring(4, 2)), int.Parse(strPatDOB.Substring(6, 2)));
                }
            }
            catch (Exception e)
            {
            }

            string strPatName = dicInfo.Where(di => di.Contains("00100010")).FirstOrDefault();
            if (!string.IsNullOrEmpty(strPatName))
            {
                strPatName = strPatName.Replace("00100010//Patient's Name:", "").Trim();
                // Input "A,B" gives last name "A" and first name "B". Without a comma only the
                // last name is set, and any parts after the second are dropped.
                string[] pNames = strPatName.Split(',');
                if (pNames.Length > 0)
                {
                    dcmS.PatientLastname = pNames[0];
                }

                if (pNames.Length > 1)
                {
                    dcmS.PatientFirstname = pNames[1];
                }
            }

            return dcmS;
        }

        #endregion

        #region Structures

        /// <summary>
        /// Fields that are never found stay null for strings and DateTime.MinValue for dates.
        /// </summary>
        public struct dicomInfo
        {
            public string SeriesUID;
            public string PatientID;
            public string StudyUID;
            public DateTime StudyDtTm;
            public string PatientFirstname;
            public string PatientLastname;
            public DateTime PatientDOB;
        }

        #endregion
    }
}
