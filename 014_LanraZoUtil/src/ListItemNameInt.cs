/*
 * Pairs an integer id with display text; ToString returns the text, so anything showing the object
 * through ToString shows that text.
 */
namespace LanraZo.Util
{
   public class ListItemNameInt
   {
      private string _text;
      private int _id;

      public string Text
      {
         get { return _text; }
      }

      public int Id
      {
         get { return _id; }
      }

      public ListItemNameInt(int id, string text)
      {
         _text = text;
         _id = id;
      }

      public override string ToString()
      {
         return _text;
      }
   }
}
