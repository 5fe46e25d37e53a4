/*
 * Base class that gives entities a QA comment, an author ID and a creation time as plain settable
 * properties.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema; 

namespace WoundCAREProtocol
{
    public abstract class BaseQAProperties
    {
        public string QAComment { set; get; }
        public int QAAuther { set; get; }
        public DateTime QACreatedDt { set; get; }

    }
}
