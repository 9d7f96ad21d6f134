/*
 * Holds one project's saved settings, open files, commands and sync destinations as public fields
 * and properties, in the shape XmlSerializer writes and reads under a Project root element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Cynobex
{
    [Serializable]
    [XmlRoot("Project")]
    public class Project
    {
        /// <summary>
        /// Each new instance gets a fresh GUID string; when deserializing, a guid element in the
        /// XML replaces it.
        /// </summary>
        public string guid = Guid.NewGuid().ToString();
        public int version = 2;
        
        public string FrontFile;
        public string ZipPublishLocation;
        public string LastDialogDir;

        public double MinutesOnProject;

        /// <summary>
        /// Lists start out empty, so they are not null when the XML leaves them out.
        /// </summary>
        public List<string> OpenFiles = new List<string>();
        public List<ProjectCommand> Commands = new List<ProjectCommand>();

        public string Author { get; set; }
        public string Notes { get; set; }
        public string ProjectName { get; set; }
        public string WebServerRoot { get; set; }
        public bool AutoStartDevServer { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime LastChange { get; set; }

        public List<SyncDestination> SyncDestinations = new List<SyncDestination>();
    }
}
