// Stand-in for the event messenger (Unify wiki "Advanced C# Messenger"): listeners by event name, Broadcast calls them.
using System;
using System.Collections.Generic;

public static class Messenger
{
    private static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

    public static void AddListener<T>(string eventType, Action<T> handler)
    {
        Delegate listeners;
        eventTable.TryGetValue(eventType, out listeners);
        eventTable[eventType] = Delegate.Combine(listeners, handler);
    }

    public static void Broadcast<T>(string eventType, T arg1)
    {
        Delegate listeners;
        if (eventTable.TryGetValue(eventType, out listeners))
        {
            ((Action<T>)listeners)(arg1);
        }
    }
}
