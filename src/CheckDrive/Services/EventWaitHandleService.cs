using System.Threading;

namespace CheckDrive.Services
{
    public class EventWaitHandleService
    {
        /// <summary>
        /// Only opens an existing named event and never creates one; returns null when none exists.
        /// </summary>
        public static EventWaitHandle GetEventWaitHandle(string name)
        {
            bool exists = EventWaitHandle.TryOpenExisting(name, out EventWaitHandle ewh);

            if (exists)
            {
                return ewh;
            }

            return null;
        }

        public static bool EventWaitHandleExists(string name)
        {
            // Closed at once: an open handle would keep the event, and the answer, alive.
            using EventWaitHandle existingEwh = GetEventWaitHandle(name);

            return existingEwh != null;
        }
    }
}
