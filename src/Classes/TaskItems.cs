using System.Collections.Generic;
using AIMAPI.Classes.Data;

namespace AIM_Controller.Classes
{
    /// <summary>
    /// The tasks a schedule runs when it triggers, and how it runs them.
    /// </summary>
    public class TaskItems
    {
        public enum TaskType
        {
            /// <summary>Advanced: each trigger runs the next task, starting again after the last.</summary>
            LoopChannels,
            /// <summary>Basic: each trigger runs every task in turn.</summary>
            LinerChannels,
            /// <summary>The schedule list's name for a basic schedule.</summary>
            Endless = LinerChannels
        }

        public TaskType Task = TaskType.LinerChannels;
        public List<TaskItem> Items = new List<TaskItem>();
    }

    /// <summary>
    /// One task: connect a channel to a receiver, or connect a preset.
    /// </summary>
    public class TaskItem
    {
        public enum ModeType
        {
            Channel,
            Preset
        }

        public ModeType Mode;
        public string PreChId = string.Empty;
        public string PreChName = string.Empty;
        public string RXId = string.Empty;
        public string RXName = string.Empty;
        public ConnectionMode Connection;
    }

    /// <summary>
    /// Column keys and texts of the schedule's task list (PresetChannelSelector).
    /// </summary>
    public static class SchedulerControl
    {
        public const string ModeName = "Mode";
        public const string PresetName = "Preset / Channel";
        public const string ReceiverName = "Receiver";
        public const string ConnectionName = "Connection";
        public const string ModeOptionChannel = "Channel";
        public const string ModeOptionPreset = "Preset";
        public const string None = "None";
    }
}
