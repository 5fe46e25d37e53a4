/*
 * Entity class that data annotations map to the physicalexam table, keyed by PhysicalExamID and
 * holding a DocumentID. Every other column is a string, including vitals such as Height, Weight
 * and Temp.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using SecondOpinion;

namespace DalneTra
{
    [Serializable]
    [System.ComponentModel.DataAnnotations.Schema.Table("physicalexam")]
    public class PhysicalExam : BaseQAProperties
    {
        [System.ComponentModel.DataAnnotations.Key()]
        public int PhysicalExamID { get; set; }
        public int DocumentID { get; set; }
        /// <summary>
        /// Because the vitals are strings, no unit or range is enforced here; any parsing or
        /// checking happens where the values are entered or read.
        /// </summary>
        public string Height { get; set; }
        public string Weight { get; set; }
        public string Temp { get; set; }
        public string HR { get; set; }
        public string RespRate { get; set; }
        public string BP { get; set; }
        /// <summary>
        /// From HEENT on, most findings pair a value column with a Desc column, such as Skin with
        /// SkinDesc and Abdomen with AbdomnDesc.
        /// </summary>
        public string GenAppear { get; set; }
        public string HEENT { get; set; }
        public string HEENTDesc { get; set; }
        public string RespCV { get; set; }
        public string RespCVDesc { get; set; }
        public string Abdomen { get; set; }
        public string AbdomnDesc { get; set; }
        public string Muscul { get; set; }
        public string MusculDesc { get; set; }
        public string Skin { get; set; }
        public string SkinDesc { get; set; }
        public string ExamOth { get; set; }
        public string TannerB { get; set; }
        public string TannerPH { get; set; }
    }
}
