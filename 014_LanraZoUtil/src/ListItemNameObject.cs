/*
 * Pairs a display name with any data object; ToString returns the name, and the data is reachable
 * only through Data.
 */
namespace LanraZo.Util
{
   public class ListItemNameObject
   {
      private string _name;
      private object _data;

      public object Data
      {
         get { return _data; }
      }

      public ListItemNameObject(string name, object data)
      {
         _name = name;
         _data = data;
      }

      public override string ToString()
      {
         return _name;
      }
   }
}
