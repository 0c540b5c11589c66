using AIM_Controller.Classes.Scheduler;
using AIMAPI;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace AIM_Controller.Classes.Scheduler
{
    /// <summary>
    /// Monitor Queue
    /// </summary>
    public class TaskQueue
    {
        #region variables

        /// <summary>
        /// Detect WaitHandle
        /// </summary>
        private AutoResetEvent signal = new AutoResetEvent(false);

        /// <summary>
        /// Process Queue in new background Thread.
        /// </summary>
        private TaskQueueThread queueThread = new TaskQueueThread();

        #endregion

        public TaskQueue()
        {
        }

        #region Methods

        /// <summary>
        /// Start Task Queue Thread in background thread.
        /// </summary>
        /// <param name="api"></param>
        public void Run(API api)
        {
            queueThread.ar = signal;
            queueThread.Api = api; /* Give Thread access to the API */
            queueThread.Stop = false;
            // lets run the thread in the background and wait for local and other threads to work.
            new Thread(queueThread.ProcessQueue) { Name = "Task Queue", IsBackground = true }.Start();
        }

        /// <summary>
        /// Stop the thread
        /// </summary>
        public void Stop()
        {
            if (queueThread != null)
            {
                queueThread.Stop = true;
                signal.Set();
            }
        }
        #endregion

        /// <summary>
        /// Add item to Task Queue and control local thread (main thread) and process tasks & signal with other threads.
        /// </summary>
        public void Add(TimeScheduler.ScheduleItem scheduleitem)
        {
  
                
            if (scheduleitem.Payload.GetType() == typeof(TaskItems))
            {
                TaskItems ti = (TaskItems)scheduleitem.Payload;
                if (ti != null)
                {
                    /* check there are tasks */
                    if (ti.Items.Count > 0)
                    {
                        /* Loop Task Items */
                        if (ti.Task == TaskItems.TaskType.LoopChannels)
                        {
                            if(scheduleitem.PayLoadIndex > ti.Items.Count -1){ /* Reset */
                                scheduleitem.PayLoadIndex = 0;
                            }
                            if (queueThread != null)
                            {                                
                                queueThread.Items.Enqueue(ti.Items[scheduleitem.PayLoadIndex]);
                            }
                            scheduleitem.PayLoadIndex++;
                        }
                        /* Linear Tasks. */
                        if (ti.Task == TaskItems.TaskType.LinerChannels)
                        {
                            /*load all items from linear Task */

                            foreach (TaskItem t in ti.Items)
                            {
                                if (queueThread != null)
                                {
                                    queueThread.Items.Enqueue(t);
                                }
                            }
                        }
                        /* Signal and change thread to work . */
                        if (queueThread.Items.Count > 0)
                        {
                            bool result =  signal.Set(); /* signal and release wait().*/                          
                        }
                        
                    }
                }
            }
        }
    
        /// <summary>
        /// Task queue thread class
        /// </summary>
        public class TaskQueueThread
        {
            #region Properties
            /* API */
            public API Api;
            /* Stop the thread */
            public bool Stop;
            /* Signal and get local thread to resume task. */
            public AutoResetEvent ar;          
            /* Queued Task Items */
            public ConcurrentQueue<TaskItem> Items = new ConcurrentQueue<TaskItem>();
            #endregion

            #region Thread

            /// <summary>
            /// Manage Thread Queue.
            /// </summary>
            public void ProcessQueue()
            {
                while (!Stop) /* Check if the user requested to stop the thread or applicaiton is shutting down.*/
                {                                        
                    /* Thread waits until signaled in add() via Reset Event() , so thread is not active all the time. */
                    ar.WaitOne();
                    /* While there are items in the queue */
                    while (Items.Count > 0)
                    {
                        TaskItem task;
                        /* Try and take from the queue */
                        if (Items.TryDequeue(out task)) {

                            Console.WriteLine(System.DateTime.Now.ToString()+" - Scheduler-Run-Task => "+task.PreChName);
                            if (task.Mode == TaskItem.ModeType.Channel)
                            {
                                /* change the channel */
                                Api.ConnectChannel(task.RXId, task.PreChId, task.Connection);
                            } else if (task.Mode == TaskItem.ModeType.Preset)
                            {

                                /* change the Prest */
                                Api.ConnectPreset(task.PreChId, task.Connection);
                            }
                        }
                    }

                }
            }

            #endregion
                        
        }
    }



}
