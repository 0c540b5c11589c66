using System;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using AIM_Controller.Enums;

namespace AIM_Controller.Classes
{
    public class FindFiles
    {
        #region Variables

        public EventHandler OnFoundFile;
        public EventHandler OnError;
        public EventHandler OnComplete;
        private Thread findThread;
        private SynchronizationContext synchronizationContext;
        private DateTime currentTime;
        private bool isRunning;
        private bool includeSubDirectories;
        private DateTime lastFoundFileEvent;
        private List<string> foundFiles = new List<string>();
        
        /// <summary>
        /// In Milliseconds (1000 = 1 Second)
        /// </summary>
        private int interval = 1000;
        private List<string> directories = new List<string>();
        private string filter = string.Empty;
        #endregion

        #region Constructors

        public FindFiles()
        {
            lastFoundFileEvent = DateTime.Now;

            //This reference is required to know which thread created the SynchronizationContext object, which is typically the user interface thread
            //If you are using FindFiles in a service or non-interactive program, there is no problem to initiate FindFiles in other threads
            synchronizationContext = SynchronizationContext.Current;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Adds a directory to search
        /// </summary>
        public string AddDirectoryPath
        {
            set
            {
                lock (directories)
                {
                    if (!directories.Contains(value)) {
                        directories.Add(value);
                    }
                }
            }
        }

        /// <summary>
        /// Directories
        /// </summary>
        public List<string> Directories
        {
            get { return directories; }
            set { directories = value; }
        }

        /// <summary>
        /// Filefilter, for example "*.log" or "readme*.txt"
        /// </summary>
        public string Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        /// <summary>
        /// Include subdirectories in search
        /// </summary>
        public bool IncludeSubDirectories
        {
            get { return includeSubDirectories; }
            set { includeSubDirectories = value; }
        }

        /// <summary>
        /// FoundFile Event happens at most once every Interval milliseconds while files are found
        /// 0 = FoundFile event is not raised
        /// </summary>
        public int Interval
        {
            //In Milliseconds (1000 = 1 Second)
            get { return interval; }
            set { interval = value; }
        }

        /// <summary>
        /// (Read Only)
        /// Returns number of files found
        /// </summary>
        public int Count
        {
            get { lock (foundFiles) return foundFiles.Count; }
        }

        /// <summary>
        /// (Read Only)
        /// Return List of files found
        /// </summary>
        public List<string> FileList
        {
            get { lock (foundFiles) return new List<string>(foundFiles); }
        }

        /// <summary>
        /// (Read Only)
        /// Is Find in progress
        /// </summary>
        public bool IsRunning
        {
            get { return isRunning; }
        }

        #endregion

        #region Public Methods       

        public void FindAsync()
        {
            if (directories.Count > 0) {
                if (findThread == null || !findThread.IsAlive)
                {
                    findThread = new Thread(Find);
                    findThread.IsBackground = true;
                    findThread.Name = ("FindFilesThread_" + DateTime.Now.ToLongTimeString());
                    findThread.Start();
                }
            }
        }

        public void Find()
        {
            Find(string.Empty, filter, includeSubDirectories);
        }

        /// <summary>
        /// Use this Method to Find a file in a directory (or given directories)
        /// </summary>
        /// <param name="directory">Directory to add to the search</param>
        public void Find(string directory)
        {
            Find(directory, filter, includeSubDirectories);
        }

        /// <summary>
        /// Use this Method to Find a file in a directory (or given directories)
        /// See the other function overload if you want to search in the default 
        /// root directory, with possibility to pass parameters
        /// </summary>
        /// <param name="directory">Directory to add to the search</param>
        /// <param name="filefilter">File filter</param>
        public void Find(string directory, string filefilter)
        {
            Find(directory, filefilter, includeSubDirectories);
        }

        /// <summary>
        /// Use this Method to Find a file in a given / specific directory (or given directories)
        /// </summary>
        /// <param name="directory">Directory to add to the search</param>
        /// <param name="filefilter">File filter</param>
        /// <param name="includesubdirs">Include subdirectories</param>
        public void Find(string directory, string filefilter, bool includesubdirs)
        {
            string[] searchDirectories;
            lock (directories)
            {
                if (directory != String.Empty) {
                    if (!directories.Contains(directory))
                    {
                        directories.Add(directory);
                    }
                }
                searchDirectories = directories.ToArray();
            }

            isRunning = true;

            foreach (string paths in searchDirectories)
            {
                if (Directory.Exists(paths))
                {
                    FindFile(paths, filefilter, includesubdirs);
                }
                else
                {
                    ReportError("Directory does not exist");                    
                }
            }

            isRunning = false;

            if (OnComplete != null) {
                Complete(this, EventArgs.Empty); 
            }
        }

        private void FindFile(string searchpath, string filefilter, bool findall)
        {
            try
            {
                if (isRunning)
                {
                    string[] fileList = Directory.GetFiles(searchpath, filefilter);
                    for (int i = 0; (i < fileList.Length); i++)
                    {
                        lock (foundFiles)
                            foundFiles.Add(fileList[i]);
                        if ((OnFoundFile != null & interval > 0)) {
                            currentTime = DateTime.Now;
                            if (currentTime.Subtract(lastFoundFileEvent).TotalMilliseconds > interval)
                            {
                                lastFoundFileEvent = DateTime.Now;
                                FoundFileAction(this, EventArgs.Empty);
                            }
                        }
                    }

                    if (findall)
                    {
                        string[] subdirList = Directory.GetDirectories(searchpath);
                        for (int i = 0; (i < subdirList.Length); i++)
                        {
                            FindFile(subdirList[i], filefilter, findall);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                ReportError(exception.Message);
            }
        }


        /// <summary>
        /// Clears FileList
        /// </summary>
        public void Clear()
        {
            lock (foundFiles)
                foundFiles.Clear();
        }

        public void Stop()
        {
            isRunning = false;
            // let a search in progress wind down, so that the next FindAsync does not run beside it
            if (findThread != null && findThread != Thread.CurrentThread)
                findThread.Join();
            findThread = null;
        }

        #endregion

        #region Private Methods

        private void ReportError(string message)
        {
            Console.WriteLine(message);
            if (OnError != null) {
                Error(message, EventArgs.Empty); 
            }
        }

        private void Error(object sender, EventArgs e)
        {
            if (synchronizationContext != null)
            {
                PostCallback(state => { if (OnError != null) OnError(sender, e); }, e);
            }
            else
            {
                if (OnError != null)
                {
                    OnError(sender, e);
                }
            }
        }

        private void FoundFileAction(object sender, EventArgs e)
        {
            if (synchronizationContext != null)
            {
                PostCallback(FoundFileAction, e);
            }
            else
            {
                if (OnFoundFile != null)
                {
                    OnFoundFile(sender, e);
                }
            }
        }

        private void FoundFileAction(object sender)
        {
            if (OnFoundFile != null)
            {
                OnFoundFile(this, (EventArgs)sender);
            }
        }

        private void Complete(object sender, EventArgs e)
        {
            if (synchronizationContext != null)
            {
                PostCallback(Complete, e);
            }
            else
            {
                if (OnComplete != null)
                {
                    OnComplete(sender, e);
                }
            }
        }

        private void Complete(object sender)
        {
            if (OnComplete != null)
            {
                OnComplete(this, (EventArgs)sender);
            }
        }

        /// <summary>
        /// This method is thread safe
        /// </summary>
        /// <param name="callback">Callback to run on the creating thread</param>
        /// <param name="state">State passed to the callback</param>
        private void PostCallback(SendOrPostCallback callback, object state)
        {
            if (synchronizationContext != null)
            {
                synchronizationContext.Post(callback, state);
            }
        }  
        #endregion
    }
}
