/*
 * Abstract base giving entities a QA comment, an author number and a creation timestamp.
 */
using System;

namespace DalneTra
{
    public abstract class BaseQAProperties
    {
        public string QAComment { get; set; }
        public int QAAuther { get; set; }
        public DateTime QACreatedDt { get; set; }


        protected BaseQAProperties() { }
    }
}
