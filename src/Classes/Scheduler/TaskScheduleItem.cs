/*
 * Pairs a scheduler entry with its payload viewed as TaskItems, so callers can read both without
 * casting the payload themselves.
 */
namespace AIM_Controller.Classes.Scheduler
{
    public class TaskScheduleItem
    {
        #region variables

            /// <summary>
            /// Default scechedule item
            /// </summary>
            private TimeScheduler.ScheduleItem scheduleItem;

            /// <summary>
            /// Task Items
            /// </summary>
            private TaskItems taskItems;
       

       #endregion

        #region Construct

        public TaskScheduleItem(){
        }

        /// <summary>
        /// The payload is cast directly, so a non-null payload of any other type throws
        /// InvalidCastException; a null payload leaves Taskitems null, as the parameterless
        /// constructor leaves both properties null.
        /// </summary>
        public TaskScheduleItem(TimeScheduler.ScheduleItem scheduleitem)
        {
            scheduleItem = scheduleitem;
            if (scheduleitem.Payload != null)
            {
                taskItems = (TaskItems)scheduleitem.Payload;
            }
        }

        #endregion

        #region Properties

        public TimeScheduler.ScheduleItem ScheduleItem
        {
            get { return scheduleItem; }
            set { scheduleItem = value; }
        }
        public TaskItems Taskitems
        {
            get { return taskItems; }
            set { taskItems = value; }
        }

        #endregion
    }
}
