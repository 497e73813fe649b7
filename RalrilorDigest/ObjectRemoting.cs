/*
 * A remotable object hands each string passed to SendData to one shared CacheRemoting instance,
 * whose write-only property forwards it to the IObserver last given to Attach. Attach must be
 * called before any message is sent.
 */
using System;

namespace Ralrilor.Digest
{
    public class ObjectRemoting : System.MarshalByRefObject // For this class to be MarshalByRefObject
    {
        public ObjectRemoting() { }

        public void SendData(string message)
        {
            // Going through the single instance means every remote call reaches the same observer.
            CacheRemoting.GetInstance().MessageString = message;
        }

    }
    public class CacheRemoting
    {
        private static CacheRemoting myInstance;
        public static IObserver Observer;

        private CacheRemoting()
        {
        }

        /// <summary>
        /// Replaces any earlier observer, since only one is held.
        /// </summary>
        public static void Attach(IObserver observer)
        {
            Observer = observer;
        }

        public static CacheRemoting GetInstance()
        {
            if (myInstance == null)
            {
                myInstance = new CacheRemoting();
            }
            return myInstance;
        }


        public string MessageString
        {
            set
            {
                // There is no getter, so nothing is stored; setting the property only forwards the
                // value.
                Observer.Notify(value); // value is the message we are sending to Listener
            }
        }


    }

    public interface IObserver
    {
        void Notify(string text);
    }
}
