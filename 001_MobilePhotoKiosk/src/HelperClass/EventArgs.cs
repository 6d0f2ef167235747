/*
 * Carries one read-only value of any type with an event.
 */
using System;

namespace MobilePhotoKiosk.HelperClass
{
    public class EventArgs<T> : EventArgs
    {
        public EventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; }
    }
}
