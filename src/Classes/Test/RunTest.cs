using System;
using System.Collections.Generic;
using System.Threading;
using AIMAPI;
using AIM_Controller.Classes;

namespace AIM_Controller.Classes.Test
{
    /// <summary>
    /// Set the list of test in the TestItems List.
    /// Starts things off.
    /// </summary>
    public class RunTest
    {
        private AIMAPI.API _api;
        private Thread _runThread;
        private List<TestItem> _testItems = new List<TestItem>();
        private CancellationTokenSource _cts;
        private SynchronizationContext _opContext;

        private string _text = string.Empty;
        /// <summary>
        /// -1 means no step has started yet.
        /// </summary>
        private int _currentItem = -1;
        private bool _complete = false;
        private bool _isrepeat = false;
        private bool _isrunning = false;
        private int _count = 0;

        public EventHandler OnUpdate;
        public EventHandler OnComplete;
        /// <summary>
        /// Default Constructor
        /// The Constructor remembers the current context for posting events.
        /// </summary>
        public RunTest() 
        { 
            // Events are posted to this context, so a RunTest built on the UI thread raises them
            // there; with no context, handlers run on the worker thread.
            _opContext = SynchronizationContext.Current; 
        }

        /// <summary>
        /// Set the General Settings
        /// API Needs to be connected
        /// <param name="api">An Instance of the API class</param>
        /// </summary>
        public AIMAPI.API API
        {
            set { _api = value; }
        }

        /// <summary>
        /// Set the General Settings
        /// The test repeats until Stop is called or the API is disconnect
        /// <param name="name">True to repeat. False to perform one test</param>
        /// </summary>
        public bool Repeat
        {
            get { return _isrepeat; }
            set { _isrepeat = value; }
        }


        /// <summary>
        /// Set the List of Tests.
        /// Set List once, for each repeat.
        /// <param name="value">A list of TestItems</param>
        /// </summary>
        public List<TestItem> TestItems
        {
            set { _testItems = value; }
        }


        /// <summary>
        /// Check if the test is running
        /// </summary>
        public bool IsRunning
        {
            get { return _isrunning; }
        }


        /// <summary>
        /// Gets the current test in the tests being preformed.
        /// </summary>
        public int CurrentTestNumber
        {
            get { return _currentItem; }
        }


        /// <summary>
        /// Get the number of repeats
        /// </summary>
        public int Count
        {
            get { return _count; }
        }


        /// <summary>
        /// Get the current test name.
        /// </summary>
        public string CurrentTestDesciption
        {
            get { return _text; }
        }


        /// <summary>
        /// Starts the thread to run the list of tests.
        /// </summary>
        public void Start()
        {
            // The last run's source, once its thread is done with it
            if (_cts != null && !_isrunning)
                _cts.Dispose();
            // A cancelled source stays cancelled, so each run gets a new one.
            _cts = new CancellationTokenSource();

            // Repeat
            _currentItem = -1;
            _text = string.Empty;
            _complete = false;
            // Set before the thread starts, so IsRunning is already true when Start returns.
            _isrunning = true;

            _runThread = new Thread(new ThreadStart(Run));
            // A background thread does not keep the process alive on exit.
            _runThread.IsBackground = true;
            _runThread.Name = "Thread - Run Tests " + DateTime.Now.ToLongTimeString();
            _runThread.Start();
        }


        /// <summary>
        /// Stops the running tests. 
        /// The class repeatedly tests until Stop is called.
        /// </summary>
        public void Stop()
        {
            // Cancelling wakes any Sleep at once; the loop then leaves after the current step.
            _complete = true;
            if (_cts != null)
                _cts.Cancel();
        }

        /// <summary>
        /// Sets count back to zero.
        /// </summary>
        public void ResetCount()
        {
            _count = 0;
        }


        // The thread that runs the test
        // This is the worker behind the scenes
        private void Run()
        {
            // This is done on the thread         
            int current = 0;
            // Checked once per run.
            var waitTime = CheckWait();

            // With an empty list nothing runs, and OnComplete is raised straight away.
            if (_testItems.Count > 0)
            {
                while (true)
                {
                    // Count goes up when a new pass starts, so it reads 1 only once the second
                    // pass begins.
                    if (current >= _testItems.Count)
                    {
                        current = 0;
                        _count++;
                    }

                    _currentItem = current;
                    _text = _testItems[current].TestOptions + ": " + _testItems[current].Description;
                    // Posted without waiting, so a handler may read CurrentTestDesciption after
                    // the worker has moved on.
                    LogDetailsChanged(this, new EventArgs());

                    switch (_testItems[current].TestOptions)
                    {
                        case TestOptions.Channel:
                            _api.ConnectChannel(_testItems[current].ReceiverId, _testItems[current].ChannelId, default(AIMAPI.Classes.Data.ConnectionMode));
                            break;

                        case TestOptions.Preset:
                            _api.ConnectPreset(_testItems[current].PresetId, default(AIMAPI.Classes.Data.ConnectionMode));
                            break;

                        case TestOptions.Disconnect:
                            _api.DisconnectChannel(_testItems[current].ReceiverId);
                            break;

                        case TestOptions.Reboot:
                            _api.ResetDevice(_testItems[current].ReceiverId);
                            break;

                        case TestOptions.Wait:                    
                            // The value is in milliseconds, and the wait ends early if Stop is
                            // called.
                            Sleep(_testItems[current].Wait);
                            break;
                    }

                    // The fixed 200 ms pause between steps applies only when the list has no Wait
                    // step; otherwise the Wait steps set the pace.
                    if (!waitTime)
                        Sleep(200);

                    // In repeat mode the loop continues only while not stopped and still
                    // connected, and breaks otherwise; a single run ends on Stop, on disconnect or
                    // after the last item.
                    current++;

                    // Stop requested or not a repeat
                    if (!_complete && _isrepeat)
                    {
                        // Stop if disconnected
                        if (_api.IsConnected)
                            continue;
                    }                       

                    // User is checking due to request.
                    if (_complete || _isrepeat)                    
                        break;

                    // Stop if disconnected
                    if (!_api.IsConnected)
                        break;

                    // End of list
                    if (current >= _testItems.Count)
                        break;
                }
            }

            // Update
            _isrunning = false;
            this.RunTestsComplete(this, new EventArgs());
        }

        private void Sleep(int time)
        {
            // Returns when the time is up or the token is cancelled; after Stop every further wait
            // returns at once.
            _cts.Token.WaitHandle.WaitOne(time);    
        }


        private bool CheckWait()
        {
            foreach (TestItem test in _testItems)
            {
                if (test.TestOptions == TestOptions.Wait)
                    return true;
            }

            return false;
        }


        // Raises the Complete Event
        private void RunTestsComplete(object sender, EventArgs e)
        {
            if (_opContext != null)
            {
                // Posting runs the object overload on the captured context, which raises
                // OnComplete with this as sender.
                _opContext.Post(this.RunTestsComplete, e);
            }
            else
            {
                if (OnComplete != null)
                {
                    OnComplete(sender, e);
                }
            }
        }

        // This Event Runs in the context of the thread 
        private void RunTestsComplete(object e)
        {
            // Event in the context of the class
            if (OnComplete != null)
            {
                OnComplete(this, (EventArgs)e);
            }
        }

        // Raises the Info Event
        private void LogDetailsChanged(object sender, EventArgs e)
        {
            if (_opContext != null)
            {
                _opContext.Post(this.LogDetailsChanged, e);
            }
            else
            {
                if (OnUpdate != null)
                {
                    OnUpdate(sender, e);
                }
            }
        }


        // This Event Runs in the context of the thread 
        private void LogDetailsChanged(object e)
        {
            // Event in the context of the class
            if (OnUpdate != null)
            {
                OnUpdate(this, (EventArgs)e);
            }
        }



        /// <summary>
        /// PostEvents are queued
        /// </summary>
        private void LogDetailsChanged(SendOrPostCallback method, object e)
        {
            // Events in the context of the calling method or non-UI thread.
            if (_opContext != null)
            {
                // With no captured context nothing is posted.
                _opContext.Post(method, e);
            }
        }
    }
}
