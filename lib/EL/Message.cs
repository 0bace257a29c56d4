/*
 * Holds only the message-mode enum, whose one member is Record.
 */
namespace AutoDCR.SWC.EL
{
    public class Message
    {
        public enum enMessageMode { Record = 1 }
    }
}
