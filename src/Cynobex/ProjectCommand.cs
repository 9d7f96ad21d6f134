/*
 * Describes one user-defined command as a serializable object. It holds the file to run with its
 * arguments and working directory, plus flags for saving the active document, routing output,
 * shell execution, hiding the window and waiting for the command to finish.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Cynobex
{
    /// <summary>
    /// The DefaultValue attributes let XML serialization leave out default values; the backing
    /// fields start each property at that value, so what is left out reads back the same.
    /// </summary>
    [Serializable]
    public class ProjectCommand
    {
        /// <summary>
        /// The string fields start as non-empty or empty strings, never null, which matches their
        /// DefaultValue attributes.
        /// </summary>
        private string _CommandName = "New command";
        private bool _SaveActiveDocument = true;
        private string _WorkingDir = "";
        private string _File = "";
        private string _Arguments = "";
        
        /// <summary>
        /// This is the only flag that defaults to true, which is why it needs an explicit backing
        /// field. The auto-property flags start false, matching their attributes.
        /// </summary>
        [DefaultValue(true)]
        public bool SaveActiveDocument { get { return _SaveActiveDocument; } set { _SaveActiveDocument = value; } }
        
        [DefaultValue(false)]
        public bool OutputToActiveEditor { get; set; }
        
        [DefaultValue(false)]
        public bool UseShellExecute { get; set; }
        
        [DefaultValue(false)]
        public bool OutputToConsole { get; set; }
        
        [DefaultValue(false)]
        public bool HideWindow { get; set; }
        
        [DefaultValue("New command")]
        public string Name { get { return _CommandName; } set { _CommandName = value; } }
        
        [DefaultValue("")]
        public string WorkingDir { get { return _WorkingDir; } set { _WorkingDir = value; } }
        
        [DefaultValue("")]
        public string File { get { return _File; } set { _File = value; } }
        
        [DefaultValue("")]
        public string Arguments { get { return _Arguments; } set { _Arguments = value; } }
        
        [DefaultValue(false)]
        public bool WaitToFinish { get; set; }

    }
}
