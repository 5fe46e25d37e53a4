/*
 * Compares two strings ignoring case; non-string arguments fail the cast.
 */
using System;
using System.Collections;

namespace LanraZo.Util
{
   public class StringCaseInsensitiveCompare : IComparer
   {
      public int Compare(object x, object y)
      {
         return String.Compare((String)x, (String)y, true);
      }
   }
}
