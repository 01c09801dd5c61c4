// Stands in for the Silverlight plug-in runtime (no renderer): the UI thread's dispatcher, run
// by the host in real time, and its timers.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        private readonly Stopwatch _clock = Stopwatch.StartNew();

        /// <summary>
        /// Work waiting for its time, earliest first; work due at the same time keeps its order.
        /// </summary>
        private readonly List<KeyValuePair<TimeSpan, Action>> _pending = new List<KeyValuePair<TimeSpan, Action>>();

        internal Dispatcher()
        {
        }

        internal TimeSpan Now
        {
            get { return _clock.Elapsed; }
        }

        public void BeginInvoke(Action a)
        {
            At(Now, a);
        }

        internal void At(TimeSpan due, Action a)
        {
            int index = _pending.FindLastIndex(p => p.Key <= due) + 1;
            _pending.Insert(index, new KeyValuePair<TimeSpan, Action>(due, a));
        }

        /// <summary>
        /// Runs the work that falls due within the duration, each at its time, then returns when
        /// the duration has passed.
        /// </summary>
        internal void Run(TimeSpan duration)
        {
            TimeSpan end = Now + duration;
            while (true)
            {
                bool due = _pending.Count > 0 && _pending[0].Key <= end;
                TimeSpan wait = (due ? _pending[0].Key : end) - Now;
                if (wait > TimeSpan.Zero)
                    Thread.Sleep(wait);
                if (!due)
                    return;
                Action work = _pending[0].Value;
                _pending.RemoveAt(0);
                Invoke(work);
            }
        }

        /// <summary>
        /// Runs game code as the plug-in does: an exception that escapes it goes to
        /// Application.UnhandledException, and is thrown on to the host when left unhandled.
        /// </summary>
        internal static void Invoke(Action work)
        {
            try
            {
                work();
            }
            catch (Exception ex) when (Application.Current != null && Application.Current.OnUnhandledException(ex))
            {
            }
        }
    }

    public class DispatcherTimer
    {
        /// <summary>
        /// Counts starts and stops, so a tick scheduled by an earlier start is dropped.
        /// </summary>
        private int _run;

        public TimeSpan Interval { get; set; }

        public event EventHandler Tick;

        public void Start()
        {
            Schedule(Deployment.Current.Dispatcher, ++_run);
        }

        public void Stop()
        {
            ++_run;
        }

        private void Schedule(Dispatcher dispatcher, int run)
        {
            dispatcher.At(dispatcher.Now + Interval, () =>
            {
                if (run != _run)
                    return;
                Schedule(dispatcher, run);
                if (Tick != null)
                    Tick(this, EventArgs.Empty);
            });
        }
    }
}
