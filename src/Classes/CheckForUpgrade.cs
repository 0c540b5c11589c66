/*
 * Checks an XML update feed for builds that qualify against this program's version. The
 * constructor captures the caller's SynchronizationContext, reads the product version and starts
 * an asynchronous HTTPGet. The HTTPGet callbacks feed ParseUpdates or the error path. Results come
 * back through OnComplete or OnError, posted to the captured context when there is one. Updates
 * and Error hold the results.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Xml;

namespace AIM_Controller.Classes
{
    public class CheckForUpgrade
    {
        public class Update
        {
            /// <summary>
            /// Date stays DateTime.MinValue when the feed's released text does not parse.
            /// </summary>
            public Version Build = new Version();
            public DateTime Date = DateTime.MinValue;
            public string Description = string.Empty;
            public string DownloadURL = string.Empty;
        }

        private Thread job;
        private SynchronizationContext context;
        private Version version;
        private List<Update> updates = new List<Update>();
        private string error = string.Empty;

        /// <summary>
        /// Handlers are read at the moment an event is raised, so only handlers attached by then
        /// are called.
        /// </summary>
        public EventHandler OnError;
        public EventHandler OnComplete;

        /// <summary>
        /// The request starts before the constructor returns. On a thread with no
        /// SynchronizationContext, such as a thread-pool thread, the events fire directly on
        /// whatever thread HTTPGet calls back on.
        /// </summary>
        public CheckForUpgrade(string xmlURL)
        {
            // Capture the calling context so we can return events in the correct thread...
            context = SynchronizationContext.Current;
            // Version number of us...
            version = new Version(System.Windows.Forms.Application.ProductVersion);
            // Go fetch the URL...
            HTTPGet httpGet = new HTTPGet();
            httpGet.OnComplete += new EventHandler(HttpComplete);
            httpGet.OnError += new EventHandler(HttpError);
            httpGet.GetAsync(xmlURL);
        }

        public List<Update> Updates { get { return updates; } }
        public string Error { get { return error; } }

        // Private functions...

        // Error is always returned in the callers context...
        private void RaiseError(object sender, EventArgs e)
        {
            // With a captured context the call is posted asynchronously and the handler receives
            // this as sender; without one, the handler runs at once with the sender passed in.
            if (context != null)
                PostToContext(new SendOrPostCallback(InvokeError), e);
            else
            {
                if (OnError != null)
                    OnError(sender, e);
            }
        }

        // Do the actual delegate call back in the callers context...
        private void InvokeError(object state)
        {
            if (OnError != null)
                OnError(this, (EventArgs)state);
        }

        // Complete is always returned in the callers context...
        private void RaiseComplete(object sender, EventArgs e)
        {
            if (context != null)
                PostToContext(new SendOrPostCallback(InvokeComplete), e);
            else
            {
                if (OnComplete != null)
                    OnComplete(sender, e);
            }
        }

        // Do the actual delegate call back in the callers context...
        private void InvokeComplete(object state)
        {
            if (OnComplete != null)
                OnComplete(this, (EventArgs)state);
        }

        private void PostToContext(SendOrPostCallback callback, object arg)
        {
            if (context != null)
                context.Post(callback, arg);
        }

        private void HttpError(object sender, EventArgs e)
        {
            // A callback with a null sender is ignored, and OnError is not raised for it.
            if (sender != null)
            {
                HTTPGet get = (HTTPGet)sender;
                // Error is set before the event is raised, so handlers can read the message
                // through the Error property.
                error = get.Error;
                RaiseError(this, new EventArgs());
            }
        }

        // Data can now be decoded and loaded...
        private void HttpComplete(object sender, EventArgs e)
        {
            HTTPGet get = (HTTPGet)sender;
            // Only a non-null sender leads to parsing; otherwise neither event is raised.
            if (get != null)
            {
                ParseUpdates(get.Result);
            }
        }

        private void ParseUpdates(string xml)
        {
            try
            {
                XmlDocument xDoc = new XmlDocument();
                // A null resolver stops DTDs and external entities in the downloaded text from
                // being fetched while it loads.
                xDoc.XmlResolver = null;
                xDoc.LoadXml(xml);
                foreach (XmlNode root in xDoc.GetElementsByTagName("AIM-Controller"))
                {
                    XmlNode update = root.SelectSingleNode("update");
                    if (update != null)
                    {
                        // Each child node of the first <update> element under each
                        // <AIM-Controller> element is read as one release entry, with build,
                        // released, description and link children.
                        foreach (XmlNode engineFile in update)
                        {
                            Update newUpdate = new Update();
                            // A missing or malformed build string makes the Version constructor
                            // throw. The catch below then ends the parse, and Updates keeps any
                            // entries added before the failure.
                            newUpdate.Build = new Version(GetChildText(engineFile, "build"));
                            DateTime released = DateTime.MinValue;
                            DateTime.TryParse(GetChildText(engineFile, "released"), out released);
                            newUpdate.Date = released;
                            newUpdate.Description = GetChildText(engineFile, "description");
                            newUpdate.DownloadURL = GetChildText(engineFile, "link");
                            // An entry is kept only when Tools.CompareSoftwareVersion returns 1
                            // for the entry's build against this program's version, with 3 as the
                            // third argument.
                            if (Tools.CompareSoftwareVersion(newUpdate.Build, version, 3) == 1)
                                updates.Add(newUpdate);
                        }
                    }
                }
                // OnComplete is raised once after all elements are read, even when no entry
                // qualified.
                RaiseComplete(this, new EventArgs());
            }
            catch (Exception ex)
            {
                error = ex.Message;
                RaiseError(this, new EventArgs());
            }
        }

        private string GetChildText(XmlNode node, string childName)
        {
            // childName is evaluated as an XPath relative to node; a missing child yields an empty
            // string rather than null.
            if (node.SelectSingleNode(childName) != null)
                return node.SelectSingleNode(childName).InnerText;
            return "";
        }
    }
}
