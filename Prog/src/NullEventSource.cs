using Core;

namespace Prog
{
    /// <summary>
    /// The event source of menu items and tool buttons that stand for no selection: its signature
    /// is empty, and it makes only itself again.
    /// </summary>
    public class NullEventSource : IEventSource
    {
        public static readonly NullEventSource Source = new NullEventSource();

        private NullEventSource()
        {
        }

        public string EventSignature()
        {
            return "";
        }

        public IEventSource NewInstance(string sig)
        {
            return Source;
        }
    }
}
