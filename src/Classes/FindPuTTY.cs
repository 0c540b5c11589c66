/*
 * Collects every file in up to three folders named putty_sessions, under USERPROFILE, APPDATA and
 * LOCALAPPDATA, including subfolders. The search runs through FindFiles on a background thread.
 * When it completes, the found paths are kept in FileList and OnComplete is raised.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AIM_Controller.Enums;
using Microsoft.Win32;

namespace AIM_Controller.Classes
{
    /// <summary>
    /// Returns the path to all PuTTY session files found in the known session folders.
    /// </summary>
    public class FindPuTTY
    {
        public EventHandler OnComplete;      
        private List<String> filelist = new List<String>();

        public FindPuTTY()
        {

        }

        public List<String> FileList
        {
            get { return filelist; }
        }


        public void Find()
        {
            FindFiles fs = new FindFiles();
            fs.Filter = "*";
            fs.IncludeSubDirectories = true;
            String dir_1 = Environment.GetEnvironmentVariable("USERPROFILE") + @"\putty_sessions";
            String dir_2 = Environment.GetEnvironmentVariable("APPDATA") + @"\putty_sessions";
            String dir = Environment.GetEnvironmentVariable("LOCALAPPDATA") + @"\putty_sessions";
              
            // Only folders that exist are added, and AddDirectoryPath skips duplicates. If none
            // exists, FindAsync starts no thread and OnComplete is never raised.
            if (Directory.Exists(dir_1))
            {
                fs.AddDirectoryPath = dir_1;
            }
            if (Directory.Exists(dir_2))
            {
                fs.AddDirectoryPath = dir_2;
            }
            if (Directory.Exists(dir))
            {
                fs.AddDirectoryPath = dir;
            }

            fs.OnComplete += fs_OnComplete;
            // FindFiles captures the SynchronizationContext of the thread that called Find, so
            // fs_OnComplete is posted back to that thread when it has one.
            fs.FindAsync();
        }

        private void fs_OnComplete(object sender, EventArgs e)
        {
            FindFiles fs = (FindFiles) sender;
            // FileList returns a copy, so this list is not shared with fs. Until completion,
            // FileList here is empty.
            filelist = fs.FileList;
            if (OnComplete != null)
            {
                OnComplete(this, new EventArgs()); 
            }            
        } 
    }
}
