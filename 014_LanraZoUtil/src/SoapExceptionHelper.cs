/*
 * Reads the text of the message and description elements directly under a SOAP fault's Detail
 * node. Each property returns an empty string when Detail or the element is missing.
 */
using System.Web.Services.Protocols;

namespace LanraZo.Util
{
   public class SoapExceptionHelper
   {
      private SoapException _SoapException;

      public string Message
      {
         get
         {
            // A bare element name matches only the children of Detail, so deeper elements are not
            // found.
            if (_SoapException.Detail != null && _SoapException.Detail.SelectSingleNode("message") != null)
            {
               return _SoapException.Detail.SelectSingleNode("message").InnerText;
            }
            
            return "";
         }
      }

      public string Description
      {
         get
         {
            if (_SoapException.Detail != null && _SoapException.Detail.SelectSingleNode("description") != null)
            {
               return _SoapException.Detail.SelectSingleNode("description").InnerText;
            }
            
            return "";
         }
      }

      public SoapException SoapException
      {
         get { return _SoapException; }
      }

      public SoapExceptionHelper(SoapException ex)
      {
         _SoapException = ex;
      }
   }
}
