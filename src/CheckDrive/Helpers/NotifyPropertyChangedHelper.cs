/*
 * Helpers for INotifyPropertyChanged types. The caller passes its own PropertyChanged delegate,
 * and the property name defaults to the calling member through CallerMemberName.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace CheckDrive.Helpers
{
    public static class NotifyPropertyChangedHelper
    {
        public static void RaisePropertyChanged(this INotifyPropertyChanged npc, PropertyChangedEventHandler handler, [CallerMemberName] string propName = null)
        {
            handler?.Invoke(npc, new PropertyChangedEventArgs(propName));
        }

        public static bool SetProperty<T>(this INotifyPropertyChanged npc, PropertyChangedEventHandler handler, ref T storage, T value, [CallerMemberName] string propName = null)
        {
            // Uses the default equality comparer. Storage is written before the event fires, so
            // handlers read the new value, and an equal value raises nothing and returns false.
            var changed = !EqualityComparer<T>.Default.Equals(storage, value);
            if (changed)
            {
                storage = value;
                RaisePropertyChanged(npc, handler, propName);
            }

            return changed;
        }
    }
}
