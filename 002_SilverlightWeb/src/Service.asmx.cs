/*
 * Exposes SOAP web methods that let a client sign in and out with forms authentication and read
 * its applications, navigations, shortcuts, themes and modules. Each call resolves ICoreService
 * from SlWebContainer. Sign-in sets a forms cookie named by the account, and the per-user reads
 * compare that cookie identity with the account argument before they query. Results come back in
 * SingleResult, ListResult or ServiceResult, each with a success flag and a message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using SmartSpace;
using SmartSpace.Core;

namespace Silverlight.Web
{
    /// <summary>
    /// Service 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    public class SlWebService : System.Web.Services.WebService
    {
        [WebMethod]
        public SingleResult<User> CheckAuthenticated()
        {
            // Succeeds only when the request already carries an authenticated identity whose name
            // still matches a stored user.
            if (User != null && User.Identity.IsAuthenticated)
            {
                ICoreService dbService = SlWebContainer.Get<ICoreService>();
                User user = dbService.GetUser(User.Identity.Name);

                if (user != null)
                {
                    User u = new User();
                    u.Account = user.Account;
                    u.Name = user.Name;
                    // Re-issues a non-persistent session cookie for the stored account.
                    FormsAuthentication.SetAuthCookie(user.Account, false);
                    return new SingleResult<User>(true, "认证成功!", u);
                }
                else
                {
                    // The cookie names an account that GetUser no longer finds, so the sign-in is
                    // cleared.
                    FormsAuthentication.SignOut();
                    return new SingleResult<User>(false, "没有认证!", null);
                }
            }

            return new SingleResult<User>(false, "没有认证!", null);
        }

        [WebMethod]
        public SingleResult<User> Authenticate(string account, string password)
        {
            ICoreService dbService = SlWebContainer.Get<ICoreService>();
            User user = dbService.GetUser(account);
            // Sign-in succeeds only when the account exists and its stored Password equals the
            // given string exactly.
            if (user != null && user.Password == password)
            {
                // Only Account and Name are copied into the returned user, so the stored user's
                // other fields stay on the server.
                User u = new User();
                u.Account = user.Account;
                u.Name = user.Name;
                FormsAuthentication.SetAuthCookie(user.Account, false);
                return new SingleResult<User>(true, "认证成功!", u);
            }
            else
            {
                // A failed attempt also clears any existing sign-in cookie.
                FormsAuthentication.SignOut();
                return new SingleResult<User>(false, "没有认证!", null);
            }
        }

        [WebMethod]
        public ServiceResult SignOut()
        {
            FormsAuthentication.SignOut();
            return new ServiceResult(true, "注销成功!");
        }

        [WebMethod]
        public ListResult<Navigation> GetNavigations(Guid applicationId, string account)
        {
            ICoreService dbService = SlWebContainer.Get<ICoreService>();
            User user = dbService.GetUser(account);
            // The account must exist and match the signed-in identity, so a request for another
            // user's account fails with a null list.
            if (user != null && User.Identity.IsAuthenticated && User.Identity.Name == user.Account)
            {
                List<Navigation> result = dbService.FindUserNavigations(applicationId, account);
                return new ListResult<Navigation>(true, "获取成功!", result);
            }

            return new ListResult<Navigation>(false, "获取失败!", null);
        }

        [WebMethod]
        public ListResult<Shortcut> GetShortcuts(Guid applicationId, string account)
        {
            ICoreService dbService = SlWebContainer.Get<ICoreService>();
            User user = dbService.GetUser(account);
            if (user != null && User.Identity.IsAuthenticated && User.Identity.Name == user.Account)
            {
                List<Shortcut> result = dbService.GetUserShortcuts(applicationId, account);
                return new ListResult<Shortcut>(true, "获取成功!", result);
            }

            return new ListResult<Shortcut>(false, "获取失败!", null);
        }

        [WebMethod]
        public ListResult<Application> GetApplications(string account)
        {
            // Rejects the call unless the signed-in name equals account, so one user cannot list
            // another user's applications.
            if (!User.Identity.IsAuthenticated || User.Identity.Name != account)
                return new ListResult<Application>(false, "没有认证!", null);

            ICoreService dbService = SlWebContainer.Get<ICoreService>();
            List<Application> result = dbService.GetPersonalApplications(account);
            return new ListResult<Application>(true, "Success!", result);
        }

        [WebMethod]
        public SingleResult<Application> GetDefaultApplication(string account)
        {
            if (!User.Identity.IsAuthenticated || User.Identity.Name != account)
                return new SingleResult<Application>(false, "没有认证!", null);

            ICoreService dbService = SlWebContainer.Get<ICoreService>();
            // Success is reported with whatever GetPersonalDefaultApplication returns.
            Application result = dbService.GetPersonalDefaultApplication(account);
            return new SingleResult<Application>(true, "Success!", result);
        }

        [WebMethod]
        public SingleResult<Theme> GetTheme(Guid themeId)
        {
            // Reads the theme record by id without an identity check, and LoadTheme serves the
            // matching package file.
            ICoreService dbService = SlWebContainer.Get<ICoreService>();
            Theme result = dbService.GetTheme(themeId);
            return new SingleResult<Theme>(true, "Success!", result);
        }

        [WebMethod]
        public ListResult<Module> GetModules(Guid applicationId)
        {
            ICoreService dbService = SlWebContainer.Get<ICoreService>();
            // The list is reported as successful whatever GetModules yields, and the module
            // packages themselves are fetched through LoadModule.
            List<Module> modules = dbService.GetModules(applicationId);
            return new ListResult<Module>(true, "获取成功!", modules);
        }
    }
}
