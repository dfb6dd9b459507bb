using System.Collections.Generic;
using System.Drawing;

namespace CanonSDK
{
    /// <summary>
    /// Subject of the Observer pattern: hands each message (codes of Command.commandName) to every
    /// registered observer, on the thread that sends it.
    /// </summary>
    public class Observable
    {
        private List<Observer> observers = new List<Observer>();

        public void addObserver(Observer observer)
        {
            lock (observers)
            {
                if (!observers.Contains(observer))
                    observers.Add(observer);
            }
        }

        public void notifyObservers(int msg, int data, Bitmap bmp = null)
        {
            Observer[] list;
            lock (observers)
            {
                list = observers.ToArray();
            }
            foreach (Observer observer in list)
            {
                observer.UpdateWindow(this, msg, data, bmp);
            }
        }
    }
}
