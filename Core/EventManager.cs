/*
 * Named events between parts of the program: handlers are added and removed by name, and Invoke
 * calls every handler of a name on the thread that added it (the UI thread), from whatever thread
 * raises it.
 */
using System.Collections.Generic;
using System.Threading;

namespace Core
{
    public static class EventManager
    {
        public delegate void CommandEventHandler(object obj);

        private class Entry
        {
            public CommandEventHandler Handler;
            public SynchronizationContext Context;
            public int ThreadId;
        }

        private static readonly object Locker = new object();
        private static readonly Dictionary<string, List<Entry>> Handlers = new Dictionary<string, List<Entry>>();

        public static void Add(string name, CommandEventHandler handler)
        {
            lock (Locker)
            {
                List<Entry> entries;
                if (!Handlers.TryGetValue(name, out entries))
                    Handlers[name] = entries = new List<Entry>();
                entries.Add(new Entry { Handler = handler, Context = SynchronizationContext.Current, ThreadId = Thread.CurrentThread.ManagedThreadId });
            }
        }

        /// <summary>
        /// Delegates are equal when their method and target are, so a new delegate of the added
        /// method removes it.
        /// </summary>
        public static void Remove(string name, CommandEventHandler handler)
        {
            lock (Locker)
            {
                List<Entry> entries;
                if (!Handlers.TryGetValue(name, out entries)) return;
                var i = entries.FindIndex(e => e.Handler.Equals(handler));
                if (i >= 0) entries.RemoveAt(i);
            }
        }

        public static void Invoke(string name, object arg)
        {
            Entry[] entries;
            lock (Locker)
            {
                List<Entry> list;
                if (!Handlers.TryGetValue(name, out list)) return;
                entries = list.ToArray();
            }
            foreach (var e in entries)
            {
                if (e.Context == null || e.ThreadId == Thread.CurrentThread.ManagedThreadId)
                {
                    e.Handler(arg);
                }
                else
                {
                    e.Context.Post(o => e.Handler(o), arg);
                }
            }
        }
    }
}
