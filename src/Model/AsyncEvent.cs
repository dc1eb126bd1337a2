/*
 * Defines the EnterWorld and LeaveWorld events and dispatches each one to every handler registered
 * for its type. Register must run first: it builds a table from event type to handler instances,
 * found by their [AsyncEvent] attribute. Run then awaits the handlers for the argument's static
 * type one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ETModel
{
    /// <summary>The world's events and their dispatch to every [AsyncEvent] handler.</summary>
    public static class AsyncEvent
    {
        public struct EnterWorld
        {
            public Role Role;
        }

        public struct LeaveWorld
        {
            public Role Role;
        }

        private static Dictionary<Type, List<object>> handlers = new Dictionary<Type, List<object>>();

        public static void Register(Assembly assembly)
        {
            // Each marked class is created once with its parameterless constructor and grouped
            // under the T of its AAsyncEvent<T> base. The table is replaced only if the whole scan
            // succeeds.
            handlers = assembly.GetTypes()
                .Where(t => !t.IsAbstract && t.GetCustomAttribute<AsyncEventAttribute>() != null)
                .GroupBy(t => FindEventType(t))
                .ToDictionary(g => g.Key, g => g.Select(Activator.CreateInstance).ToList());
        }

        private static Type FindEventType(Type type)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(AAsyncEvent<>))
                {
                    return t.GetGenericArguments()[0];
                }
            }
            // A marked type without that base makes Register fail as a whole.
            throw new InvalidOperationException($"{type.FullName} is marked [AsyncEvent] but is no AAsyncEvent<T>");
        }

        /// <summary>Runs the handlers of the event one after another; a failing handler is logged and the rest still run.</summary>
        public static async ETTask Run<T>(T arg)
        {
            // An event with no handlers, or any event raised before Register, does nothing.
            if (!handlers.TryGetValue(typeof(T), out var list))
            {
                return;
            }
            foreach (AAsyncEvent<T> handler in list)
            {
                try
                {
                    await handler.Handle(arg);
                }
                catch (Exception e)
                {
                    Log.Error($"{handler.GetType().Name} failed");
                    Log.Error(e);
                }
            }
        }
    }
}
