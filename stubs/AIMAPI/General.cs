// Stand-in for the AIMAPI client library's log types: each call to the AIM server leaves a ConnectLog.
using System;

namespace AIMAPI.General
{
    public enum LogLevel { Error, Information, OK, Warn }

    public enum MessageType { Request, Response }
}

namespace AIMAPI.Classes.Action
{
    /// <summary>What a logged call did, and how it went.</summary>
    public class LogAction
    {
        public string Message = string.Empty;
        public AIMAPI.General.LogLevel Level;
    }
}

namespace AIMAPI.Classes.General
{
    public class ConnectLog
    {
        public DateTime LogTime = DateTime.Now;
        public AIMAPI.Classes.Action.LogAction Action = new AIMAPI.Classes.Action.LogAction();
        public AIMAPI.General.MessageType MessageType;
        public string Message = string.Empty;
    }
}

namespace AIMAPI.Classes
{
    /// <summary>The error of the last call that failed.</summary>
    public class Error
    {
        public int Code;
        public string Message = string.Empty;
    }
}
