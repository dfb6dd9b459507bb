/*
 * Moves camera work onto one background thread. Callers post commands into a list where each entry
 * carries a due time, and the worker takes the first entry whose time has passed. Between entries
 * it sleeps on the list's monitor until the nearest due time or until a new post arrives. Call
 * setCameraModel before run, because run opens the session before the worker starts. closeSession
 * stops the worker, empties the list and then closes the session. Every read or write of queue,
 * running and closed happens under lock(queue), the same object Monitor.Wait and Pulse use, so a
 * post always wakes a waiting worker.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using CanonSDK.Command;
using CanonSDK.Command.EVF;

namespace CanonSDK.Camera
{
    /// <summary>
    /// Turns the actions of CameraControl and CamsControl into commands and runs them one at a time
    /// on its own thread. A command whose execute returns false (camera busy, frame not ready) is
    /// queued again after a short pause.
    /// </summary>
    public class CameraController
    {
        public const string TAKE_PICTURE = "TakePicture";
        public const string START_LIVE_VIEW_WIN = "STARTEVF";
        public const string STOP_LIVE_VIRE_WIN = "ENDEVF";
        /// <summary>
        /// Milliseconds to wait before a command whose execute returned false is tried again.
        /// </summary>
        private const int RetryPause = 200;
        // Long enough between live-view frames for the UI thread to run its timers.
        private const int EvfPause = 500;

        /// <summary>
        /// Set only after EdsOpenSession succeeds, and closeSession checks it before calling
        /// EdsCloseSession.
        /// </summary>
        public bool opensession = false;
        public string evfFolder = "";
        public string evfFilename = "";
        /// <summary>
        /// Holds the path string given to the most recently queued DownloadEvfCommand.
        /// </summary>
        public object evfPrevious = null;

        private CameraModel model;
        /// <summary>
        /// Each entry pairs the UTC time at which the command becomes due with the command. When
        /// several entries are due, the one added first runs first, not the one with the earliest
        /// time.
        /// </summary>
        private List<KeyValuePair<DateTime, Command.Command>> queue = new List<KeyValuePair<DateTime, Command.Command>>();
        private Thread worker;
        private bool running = false;
        /// <summary>
        /// Once true, post drops every new command, and run never sets it back to false.
        /// </summary>
        private bool closed = false;

        public CameraController()
        {
        }

        public void setCameraModel(CameraModel model)
        {
            this.model = model;
        }

        /// <summary>
        /// Opens the session, has the pictures sent to this computer, starts the command thread and
        /// sends the current property values and their allowed values.
        /// </summary>
        public void run()
        {
            // If opening fails, err carries that error to the check below. If opening succeeds,
            // err is replaced by the result of setting SaveTo, so either failure ends run before
            // the worker exists.
            uint err = EDSDK.EdsOpenSession(model.getCameraObject());
            if (err == EDSDK.EDS_ERR_OK)
            {
                opensession = true;
                uint saveTo = (uint)EDSDK.EdsSaveTo.Host;
                err = EDSDK.EdsSetPropertyData(model.getCameraObject(), EDSDK.PropID_SaveTo, 0, Marshal.SizeOf(saveTo), saveTo);
            }
            if (err != EDSDK.EDS_ERR_OK)
            {
                model.notifyObservers(commandName.Error, (int)err);
                return;
            }
            // running is set under the lock before the thread starts, so the worker's first check
            // already sees true.
            lock (queue)
            {
                running = true;
            }
            worker = new Thread(process);
            worker.Name = "CameraController";
            worker.IsBackground = true;
            worker.Start();

            // Observers are asked to read each of these properties now instead of waiting for a
            // change event.
            uint[] properties = { EDSDK.PropID_AEMode, EDSDK.PropID_Tv, EDSDK.PropID_Av, EDSDK.PropID_ISOSpeed,
                EDSDK.PropID_MeteringMode, EDSDK.PropID_ExposureCompensation, EDSDK.PropID_ImageQuality,
                EDSDK.PropID_BatteryLevel, EDSDK.PropID_WhiteBalance };
            foreach (uint id in properties)
            {
                model.notifyObservers(commandName.UpdateProperty, (int)id);
            }
            // Posted after the worker has started, so the post wakes it and the request runs on
            // the worker thread.
            postCommand(new GetPropertyDescCommand(model, 0xFFFF));
        }

        public void actionPerformed(string command)
        {
            // Any command string not listed here is ignored.
            switch (command)
            {
                case TAKE_PICTURE:
                    postCommand(new TakePictureCommand(model, EDSDK.CameraCommand_TakePicture));
                    break;
                case "PressShutterButton":
                    postCommand(new TakePictureCommand(model, EDSDK.CameraCommand_PressShutterButton));
                    break;
                case START_LIVE_VIEW_WIN:
                    // ORs 2 into the current output device value and keeps its other bits (1
                    // becomes 3). It then queues the first frame with no delay.
                    postCommand(new SetPropertyCommand(model, (int)EDSDK.PropID_Evf_OutputDevice, (int)(model.getEvfOutputDevice() | 2)));
                    postEvf(0);
                    break;
                case STOP_LIVE_VIRE_WIN:
                    // & ~2u clears only that bit, so 3 becomes 1.
                    postCommand(new SetPropertyCommand(model, (int)EDSDK.PropID_Evf_OutputDevice, (int)(model.getEvfOutputDevice() & ~2u)));
                    break;
                case "DevEVFProcess":
                case "DrawingEVF":
                    // Each drawn frame asks for the next one EvfPause ms later, so live view runs
                    // as a chain of single-frame requests.
                    postEvf(EvfPause);
                    break;
                case "CHKEVF":
                case "CheckEvf":
                    postCommand(new CheckEvfCompatible(model));
                    break;
                case "DownloadFile":
                    postCommand(new DownloadImagesCommand(model));
                    break;
                case "CloseSession":
                    // Runs on the caller's thread instead of through the queue, so it takes effect
                    // while commands are still pending.
                    closeSession();
                    break;
            }
        }

        public void actionPerformed(string command, uint propertyID, int data)
        {
            // Both spellings are accepted, and any other command is ignored.
            if (command == "SetCameraPropery" || command == "SetProperty")
            {
                postCommand(new SetPropertyCommand(model, (int)propertyID, data));
            }
        }

        internal void postCommand(Command.Command command)
        {
            post(command, 0);
        }

        private void post(Command.Command command, int delay)
        {
            lock (queue)
            {
                if (!closed)
                {
                    // delay is counted in ms from now. Pulse wakes the worker so it rescans the
                    // list with the new entry.
                    queue.Add(new KeyValuePair<DateTime, Command.Command>(DateTime.UtcNow.AddMilliseconds(delay), command));
                    Monitor.Pulse(queue);
                }
            }
        }

        /// <summary>
        /// Queues the next live-view frame unless one is already waiting.
        /// </summary>
        private void postEvf(int delay)
        {
            // Keeps at most one live-view download waiting, and further frame requests are dropped
            // while one is queued. A frame that is executing has already left the list, so it
            // never blocks the next request.
            lock (queue)
            {
                foreach (KeyValuePair<DateTime, Command.Command> item in queue)
                {
                    if (item.Value is DownloadEvfCommand)
                        return;
                }
            }
            evfPrevious = evfFolder + evfFilename;
            post(new DownloadEvfCommand(model, evfFolder + evfFilename), delay);
        }

        private void process()
        {
            while (true)
            {
                Command.Command command = null;
                lock (queue)
                {
                    // Repeats until a due command is found or running becomes false, and a wakeup
                    // with nothing due just rescans.
                    while (running && command == null)
                    {
                        int wait = Timeout.Infinite;
                        for (int i = 0; i < queue.Count; i++)
                        {
                            // Remaining time in ms. For an entry due 150 ms from now, left is 150,
                            // so the worker waits at most 150 ms unless a post pulses it first.
                            int left = (int)(queue[i].Key - DateTime.UtcNow).TotalMilliseconds;
                            if (left <= 0)
                            {
                                command = queue[i].Value;
                                queue.RemoveAt(i);
                                break;
                            }
                            // wait ends up as the smallest remaining time and stays Infinite when
                            // the list is empty.
                            if (wait == Timeout.Infinite || left < wait)
                                wait = left;
                        }
                        if (command == null)
                            Monitor.Wait(queue, wait);
                    }
                    // If closeSession ran during the wait, the worker exits here even if it has
                    // just taken a command.
                    if (!running)
                        return;
                }
                // execute runs outside the lock, so other threads, and the command itself, can
                // still post. A false result requeues the same command RetryPause ms later, with
                // no limit on retries.
                if (!command.execute())
                {
                    post(command, RetryPause);
                }
            }
        }

        private void closeSession()
        {
            Thread thread;
            lock (queue)
            {
                // Setting running to false and pulsing every waiter makes the worker leave its
                // wait and return.
                running = false;
                closed = true;
                queue.Clear();
                Monitor.PulseAll(queue);
                thread = worker;
                worker = null;
            }
            // When the worker itself calls this, for example from inside a command, the join is
            // skipped because a thread cannot wait for its own end. Otherwise the join waits up to
            // 5 s outside the lock so the worker can take the lock and exit.
            if (thread != null && thread != Thread.CurrentThread)
            {
                thread.Join(5000);
            }
            if (opensession)
            {
                // Runs after the worker has stopped or the 5 s wait has run out.
                EDSDK.EdsCloseSession(model.getCameraObject());
                opensession = false;
            }
        }
    }
}
