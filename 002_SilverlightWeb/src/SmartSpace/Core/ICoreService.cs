/*
 * Read-only lookups over the site's users, applications, navigations, shortcuts, themes and
 * modules, keyed by Guid id or account name. CoreService implements them over the XML data file.
 */
using System;
using System.Collections.Generic;

namespace SmartSpace.Core
{
    public interface ICoreService
    {
        User GetUser(string account);

        List<Navigation> FindUserNavigations(Guid applicationId, string account);

        List<Shortcut> GetUserShortcuts(Guid applicationId, string account);

        Application GetApplication(Guid applicationId);

        List<Application> GetPersonalApplications(string account);

        Application GetPersonalDefaultApplication(string account);

        Theme GetTheme(Guid themeId);

        List<Module> GetModules(Guid applicationId);

        Module GetModule(Guid moduleId);
    }
}
