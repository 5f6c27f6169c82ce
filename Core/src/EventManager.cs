using System;
using System.Collections.Generic;

namespace Core
{
    /// <summary>
    /// The program's command bus: handlers are added under an ID (a command's ID, or an update
    /// such as "UpdateSymbol" or "ThemeChanged"), and Invoke calls every handler of that ID in the
    /// order they were added. An ID nobody handles does nothing.
    /// </summary>
    public static class EventManager
    {
        public delegate void CommandEventHandler(object obj);

        private static readonly Dictionary<string, CommandEventHandler> Handlers = new Dictionary<string, CommandEventHandler>();
        private static readonly object Locker = new object();

        public static void Add(string id, CommandEventHandler handler)
        {
            lock (Locker)
            {
                Handlers.TryGetValue(id, out var current);
                Handlers[id] = current + handler;
            }
        }

        public static void Remove(string id, CommandEventHandler handler)
        {
            lock (Locker)
            {
                if (!Handlers.TryGetValue(id, out var current)) return;
                current -= handler;
                if (current == null) Handlers.Remove(id);
                else Handlers[id] = current;
            }
        }

        public static void Invoke(string id)
        {
            Invoke(id, null);
        }

        public static void Invoke(string id, object obj)
        {
            CommandEventHandler handlers;
            lock (Locker)
            {
                if (id == null || !Handlers.TryGetValue(id, out handlers)) return;
            }
            handlers(obj);
        }
    }

    /// <summary>Opens the feature a tip names by invoking its command.</summary>
    public static class FeatureInvoke
    {
        public static void Invoke(string feature)
        {
            EventManager.Invoke(feature);
        }
    }
}
