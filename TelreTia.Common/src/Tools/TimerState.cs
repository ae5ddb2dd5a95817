/*
 * Mutable state shared with a timer callback: the timer itself, a counter and a busy flag.
 */
using System.Threading;

namespace TelreTia.Common.Tools
{
  /// <summary>
  /// Holds the state of a timer callback
  /// </summary>
  public class TimerState
  {
    public Timer timer;
    public int count = 0;
    public bool isWorking = false;
  }

}
