// Stand-in for the ReflectionStudio.Core.Events classes, which no package registry serves:
// EventDispatcher hands each status line on to its listeners, Tracer writes errors to
// standard error.
using System;

namespace ReflectionStudio.Core.Events
{
    public enum StatusEventType
    {
        StatusMessageNormal2
    }

    public class EventDispatcher
    {
        public static readonly EventDispatcher Instance = new EventDispatcher();

        public event Action<string> Status;

        public void RaiseStatus(string message, StatusEventType type)
        {
            if (Status != null)
                Status(message);
        }
    }

    public static class Tracer
    {
        public static void Error(string message, Exception error)
        {
            Console.Error.WriteLine(error.Message + Environment.NewLine + message);
        }
    }
}
