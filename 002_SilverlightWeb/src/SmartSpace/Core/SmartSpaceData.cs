/*
 * The root object XmlSerializer builds from the data file. Each list is read from a same-named
 * child element of SmartSpace, whose items are elements named after their type.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SmartSpace.Core
{
    /// <summary>
    /// The contents of the data file App_Data/SmartSpace.xml.
    /// </summary>
    [XmlRoot("SmartSpace")]
    public class SmartSpaceData
    {
        public List<User> Users { get; set; }

        public List<Application> Applications { get; set; }

        public List<Navigation> Navigations { get; set; }

        public List<Shortcut> Shortcuts { get; set; }

        public List<Module> Modules { get; set; }

        public List<Theme> Themes { get; set; }
    }
}
