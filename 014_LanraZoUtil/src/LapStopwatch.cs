/*
 * Times successive stages of work. StartNew starts the clock, each Mark records the milliseconds
 * since the previous mark (or since the start) under a label, and Timings returns the text
 * collected so far.
 */
using System.Text;
using System.Diagnostics;

namespace LanraZo.Util
{
   public class LapStopwatch
   {
      private Stopwatch _Stopwatch;
      private long _NewMilliseconds;
      private StringBuilder _Timings = new StringBuilder();
      private long _LastMilliseconds = 0;

      public string Timings
      {
         get { return _Timings.ToString(); }
      }

      private LapStopwatch()
      {
      }

      public static LapStopwatch StartNew()
      {
         LapStopwatch ls = new LapStopwatch();
         ls._Stopwatch = Stopwatch.StartNew();
         return ls;
      }

      public void Mark(string label)
      {
         _NewMilliseconds = _Stopwatch.ElapsedMilliseconds;
         // For example, marks at 120 ms and 300 ms record 120 and 180. Entries are appended with
         // no separator between them.
         long laptime = _NewMilliseconds - _LastMilliseconds;
         _LastMilliseconds = _NewMilliseconds;

         _Timings.Append(label);
         _Timings.Append("\t");
         _Timings.Append(laptime);
      }

      public void Stop()
      {
         _Stopwatch.Stop();
      }
   }
}
