/*
 * Declares a contract for reporting progress of long-running work: a range set by Begin or
 * SetRange, moves through StepTo or Increment, status text, abort polling through IsAborting, and
 * classified messages.
 */
namespace LanraZo.Util
{
    public enum ProgressCallbackMessageType
    {
        Information,
        Warning,
        Error
    }

    public interface IProgressCallback
    {
        bool IsAborting { get; }
        void Begin(int minimum, int maximum);
        void Begin();
        void SetRange(int minimum, int maximum);
        void SetText(string text);
        void SetDetailText(string text);
        void StepTo(int val);
        void Increment(int val);
        void SetTextAndIncrement(string text, int val);
        void End();
        void MessageBox(string text, string caption, ProgressCallbackMessageType type);
    }
}
