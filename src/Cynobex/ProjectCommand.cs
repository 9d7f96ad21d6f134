using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Cynobex
{
    /// <summary>
    /// The DefaultValue attributes let XML serialization leave out default values; they do not set
    /// them, so SaveActiveDocument still starts as false in code.
    /// </summary>
    [Serializable]
    public class ProjectCommand
    {
        private string _CommandName = "New command";
        
        [DefaultValue(true)]
        public bool SaveActiveDocument { get; set; }
        
        [DefaultValue(false)]
        public bool OutputToActiveEditor { get; set; }
        
        [DefaultValue(false)]
        public bool UseShellExecute { get; set; }
        
        [DefaultValue(false)]
        public bool OutputToConsole { get; set; }
        
        [DefaultValue(false)]
        public bool HideWindow { get; set; }
        
        /// <summary>
        /// The backing field gives Name its "New command" starting value, which matches its
        /// DefaultValue.
        /// </summary>
        [DefaultValue("New command")]
        public string Name { get { return _CommandName; } set { _CommandName = value; } }
        
        [DefaultValue("")]
        public string WorkingDir { get; set; }
        
        [DefaultValue("")]
        public string File { get; set; }
        
        [DefaultValue("")]
        public string Arguments { get; set; }
        
        [DefaultValue(false)]
        public bool WaitToFinish { get; set; }

    }
}
