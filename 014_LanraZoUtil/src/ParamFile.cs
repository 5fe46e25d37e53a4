/*
 * Reads settings from an XML file, addressed by XPath relative to the root element, with typed
 * getters that fall back to defaults. Load, or a loading constructor, must run before any read,
 * since XmlDoc is null until then. Instance is one shared object built by the empty constructor,
 * so it also needs Load.
 */
using System;
using System.Xml;
using System.Reflection;

namespace LanraZo.Util
{
   public class ParamFile
   {
      protected string PathName = null;
      protected XmlDocument XmlDoc;

      public static ParamFile Instance
      {
         get
         {
            return SingletonCreator.instance;
         }
      }

      /// <summary>
      /// The explicit static constructor keeps the instance from being created before Instance is
      /// first read.
      /// </summary>
      private class SingletonCreator
      {
         static SingletonCreator() { }
         internal static readonly ParamFile instance = new ParamFile();
      }

      public ParamFile()
      {
         XmlDoc = null;
      }

      public ParamFile(string basePath, string file)
      {
         Load(basePath, file);
      }

      public ParamFile(string file)
      {
         Load(file);
      }

      public void Load(string basePath, string file)
      {
         XmlDoc = new XmlDocument();
         // The parts are joined as plain strings, so basePath must end with a separator.
         PathName = basePath + file;
         XmlDoc.Load(PathName);
      }

      public void Load(string file)
      {
         XmlDoc = new XmlDocument();
         Module curMod = Assembly.GetExecutingAssembly().GetModules()[0];
         string fullName = curMod.FullyQualifiedName;
         // Takes the folder of the executing assembly's first module, up to and including the last
         // backslash. If loading there fails for any reason, a fixed settings folder is tried, and
         // a failure there propagates.
         string path = fullName.Substring(0, fullName.LastIndexOf('\\') + 1);
         PathName = path + file;
         try
         {
            XmlDoc.Load(PathName);
         }
         catch
         {
            PathName = "C:\\Settings\\" + file;
            XmlDoc.Load(PathName);
         }
      }

      public void Reload()
      {
         if (String.IsNullOrEmpty(PathName))
         {
            throw new InvalidOperationException("Load must be called before Reload can be used.");
         }

         XmlDoc.Load(PathName);
      }

      public string this[string key]
      {
         get
         {
            XmlNode node = XmlDoc.DocumentElement.SelectSingleNode(key);
            return node == null ? "" : node.InnerText;
         }
      }

      public bool GetBool(string key, bool defaultValue)
      {
         string value = this[key].ToUpper();

         // A missing or empty key gives defaultValue, but any text other than YES, TRUE, 1 or ON
         // (in any case) gives false, not the default.
         if (value.Length == 0)
            return defaultValue;

         switch (value)
         {
            case "YES":
            case "TRUE":
            case "1":
            case "ON":
               return true;
            default:
               return false;
         }
      }

      public int GetInt(string key, int defaultValue)
      {
         // A missing key yields an empty string, which the conversion rejects, so a missing key
         // and non-numeric text both return defaultValue.
         try
         {
            return Convert.ToInt32(this[key]);
         }
         catch
         {
            return defaultValue;
         }
      }

      public double GetDouble(string key, double defaultValue)
      {
         try
         {
            // The number is parsed with the current culture's format.
            return Convert.ToDouble(this[key]);
         }
         catch
         {
            return defaultValue;
         }
      }

      public XmlNode GetXml(string xpath)
      {
         return XmlDoc.DocumentElement.SelectSingleNode(xpath);
      }
   }
}
