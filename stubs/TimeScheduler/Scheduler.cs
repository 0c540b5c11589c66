// Stand-in for the TimeScheduler library: a list of ScheduleItems, each run at its start time and then
// every RepeatSeconds (0: once). A timer checks the items each second and raises OnTrigger for each
// one that is due; the sender of every event is the ScheduleItem.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml.Serialization;

namespace TimeScheduler
{
    public class ScheduleItem
    {
        public string Id = Guid.NewGuid().ToString();
        public string Description = string.Empty;
        public bool Enable = true;
        public int PayLoadIndex;
        /// <summary>When the item first runs.</summary>
        public DateTime StartTime = DateTime.Now;
        /// <summary>Seconds between runs after the first; 0 runs it once.</summary>
        public int RepeatSeconds;
        /// <summary>The next time it runs, or DateTime.MinValue when it will not run again.</summary>
        public DateTime NextRunTime = DateTime.MinValue;

        [XmlIgnore]
        public object Payload;

        /// <summary>Works out the next run time from now.</summary>
        public void CheckRunTime()
        {
            DateTime now = DateTime.Now;
            NextRunTime = StartTime;
            if (NextRunTime <= now && RepeatSeconds > 0)
            {
                long runs = (long)Math.Ceiling((now - StartTime).TotalSeconds / RepeatSeconds);
                NextRunTime = StartTime.AddSeconds(runs * (double)RepeatSeconds);
                if (NextRunTime <= now)
                    NextRunTime = NextRunTime.AddSeconds(RepeatSeconds);
            }
            else if (NextRunTime <= now)
                NextRunTime = DateTime.MinValue;
        }

        public override string ToString()
        {
            if (!Enable)
                return "Disabled";
            return NextRunTime == DateTime.MinValue ? "Never" : NextRunTime.ToString("G");
        }
    }

    public class Scheduler
    {
        public event EventHandler OnAdd;
        public event EventHandler OnUpdate;
        public event EventHandler OnTrigger;

        public List<ScheduleItem> Items = new List<ScheduleItem>();
        private readonly Timer _timer;

        public Scheduler()
        {
            _timer = new Timer(state => Tick(DateTime.Now), null, 1000, 1000);
        }

        public void Add(ScheduleItem item)
        {
            item.CheckRunTime();
            lock (Items) Items.Add(item);
            Raise(OnAdd, item);
        }

        public void Update(ScheduleItem item)
        {
            item.CheckRunTime();
            Raise(OnUpdate, item);
        }

        public void Remove(ScheduleItem item)
        {
            lock (Items) Items.Remove(item);
        }

        /// <summary>Triggers every enabled item whose run time has come, then moves it on.</summary>
        public void Tick(DateTime now)
        {
            List<ScheduleItem> due = new List<ScheduleItem>();
            lock (Items)
                foreach (ScheduleItem item in Items)
                    if (item.Enable && item.NextRunTime != DateTime.MinValue && item.NextRunTime <= now)
                        due.Add(item);
            foreach (ScheduleItem item in due)
            {
                Raise(OnTrigger, item);
                item.CheckRunTime();
                Raise(OnUpdate, item);
            }
        }

        private static void Raise(EventHandler handler, ScheduleItem item)
        {
            if (handler != null)
                handler(item, EventArgs.Empty);
        }
    }
}
