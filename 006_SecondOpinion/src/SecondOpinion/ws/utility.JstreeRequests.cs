using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace SecondOpinion.ws
{
    // Request classes of the site-tree methods of utility.JstreeLoaders (GetJstreeSitesWithStudies,
    // GetJstreeMyImages), written from their callers: the methods take them as a dummy argument
    // and read no member.
    public partial class utility
    {
        public class JstreeRequest
        {
        }

        public class JsTreesRqWithPatientData
        {
        }
    }
}
