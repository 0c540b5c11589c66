/*
 * Serializable record of one test step: TestOptions picks the kind, with a wait value, preset,
 * receiver and channel ids, and a description.
 */
using System;

namespace AIM_Controller.Classes.Test
{
    [Serializable]
    public enum TestOptions {
        Channel,
        Preset,
        Disconnect,
        Wait,
        Reboot
    }

    [Serializable]
    public class TestItem
    {
        public TestOptions TestOptions;
        public int Wait = 0;
        
        public string PresetId = "";
        public string ReceiverId = "";
        public string ChannelId = "";
        public string Description = "";
    }
}
