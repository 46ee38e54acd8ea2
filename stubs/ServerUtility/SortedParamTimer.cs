// Replacement of the maker's ServerUtility one-shot timer, which can't be had: only the members the
// server calls. Timers run on the thread that calls Schedule, in the order they fall due.
using System;
using System.Collections;
using System.Collections.Generic;

namespace ServerUtility
{
    public delegate void ParamTimerHandler(int timerId, long startTick, long curTick, object param);

    public class SortedParamTimer
    {
        class Timer
        {
            public int Id;
            public DateTime At;
            public long StartTick;
            public ParamTimerHandler Handler;
        }

        private static SortedParamTimer _instance = new SortedParamTimer();
        private List<Timer> _timers = new List<Timer>();
        private int _lastId = 0;

        public static SortedParamTimer GetInstance()
        {
            return _instance;
        }

        public int AddTimer(ParamTimerHandler handler, int milliseconds)
        {
            return AddTimer(handler, DateTime.Now.AddMilliseconds(milliseconds));
        }

        public int AddTimer(ParamTimerHandler handler, DateTime at)
        {
            lock (_timers)
            {
                Timer timer = new Timer { Id = ++_lastId, At = at, StartTick = Environment.TickCount64, Handler = handler };
                int index = _timers.FindIndex(t => t.At > at);
                _timers.Insert(index < 0 ? _timers.Count : index, timer);
                return timer.Id;
            }
        }

        /// <summary>
        /// Runs each timer that is due once and drops it; what a handler throws goes into
        /// exceptions. Timers added by a handler wait for the next call.
        /// </summary>
        public void Schedule(ArrayList exceptions, Action<string> printMemoryFlux)
        {
            List<Timer> due;
            lock (_timers)
            {
                DateTime now = DateTime.Now;
                int count = _timers.FindIndex(t => t.At > now);
                if (count < 0) count = _timers.Count;
                due = _timers.GetRange(0, count);
                _timers.RemoveRange(0, count);
            }
            foreach (Timer timer in due)
            {
                try
                {
                    timer.Handler(timer.Id, timer.StartTick, Environment.TickCount64, null);
                }
                catch (Exception e)
                {
                    exceptions.Add(e);
                }
            }
        }
    }
}
