// Stand-in for the CAB library (Renvonix.CabDotNet) written for this project.
namespace Renvonix.CabDotNet
{
    /// <summary>
    /// One decompressor notification. For a copy, Result is 0 to skip the entry, -1 to stop, or the
    /// handle (from CabIO.FileOpen) to write it to; for a close, 1 means success.
    /// </summary>
    public class NotifyEventArgs : System.EventArgs
    {
        public readonly FdiNotification args = new FdiNotification();
        public int Result;
    }
}
