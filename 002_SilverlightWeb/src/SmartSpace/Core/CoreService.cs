/*
 * Loads the site's XML data file once per instance and answers every lookup from that in-memory
 * copy. The constructor deserializes it into a SmartSpaceData. Each method then filters one of its
 * lists with List.Find or FindAll. Nothing is written back, so edits to the file reach only
 * instances built afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web.Hosting;
using System.Xml.Serialization;

namespace SmartSpace.Core
{
    /// <summary>
    /// The core service over the site's data file, App_Data/SmartSpace.xml.
    /// </summary>
    public class CoreService : ICoreService
    {
        private readonly SmartSpaceData data;

        public CoreService()
        {
            // MapPath resolves the virtual path against the running ASP.NET site, so construction
            // depends on hosting. The stream is closed as soon as deserialization finishes.
            using (FileStream file = File.OpenRead(HostingEnvironment.MapPath("~/App_Data/SmartSpace.xml")))
            {
                data = (SmartSpaceData)new XmlSerializer(typeof(SmartSpaceData)).Deserialize(file);
            }
        }

        public User GetUser(string account)
        {
            // Find returns the first match or null. String == is an exact, case-sensitive
            // comparison.
            return data.Users.Find(u => u.Account == account);
        }

        public List<Navigation> FindUserNavigations(Guid applicationId, string account)
        {
            // FindAll returns an empty list rather than null when nothing matches.
            return data.Navigations.FindAll(n => n.ApplicationId == applicationId);
        }

        public List<Shortcut> GetUserShortcuts(Guid applicationId, string account)
        {
            return data.Shortcuts.FindAll(s => s.ApplicationId == applicationId && s.Account == account);
        }

        public Application GetApplication(Guid applicationId)
        {
            return data.Applications.Find(a => a.Id == applicationId);
        }

        public List<Application> GetPersonalApplications(string account)
        {
            return data.Applications.FindAll(a => a.Account == account);
        }

        public Application GetPersonalDefaultApplication(string account)
        {
            // If several of an account's applications are marked default, the first in file order
            // wins. If none is marked, the result is null.
            return data.Applications.Find(a => a.Account == account && a.IsDefault);
        }

        public Theme GetTheme(Guid themeId)
        {
            return data.Themes.Find(t => t.Id == themeId);
        }

        public List<Module> GetModules(Guid applicationId)
        {
            return data.Modules.FindAll(m => m.ApplicationId == applicationId);
        }

        public Module GetModule(Guid moduleId)
        {
            return data.Modules.Find(m => m.Id == moduleId);
        }
    }
}
