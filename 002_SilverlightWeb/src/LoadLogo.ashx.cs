/*
 * Streams an application's logo: the id query value becomes a Guid, ICoreService looks up the
 * application, and the file at its Logo path under the site root is written out as raw bytes.
 */
using System;
using System.Web;
using SmartSpace;
using SmartSpace.Core;

namespace Silverlight.Web
{
    /// <summary>
    /// LoadLogo 的摘要说明
    /// </summary>
    public class LoadLogo : IHttpHandler
    {
        public bool IsReusable
        {
            get
            {
                return true;
            }
        }

        public void ProcessRequest(HttpContext context)
        {
            // A missing or malformed id throws here, before any lookup.
            Guid applicationId = new Guid(context.Request.QueryString["id"]);
            ICoreService dbService = SlWebContainer.Get<ICoreService>();
            Application application = dbService.GetApplication(applicationId);
            context.Response.ContentType = "application/octet-stream";
            context.Response.WriteFile(context.Server.MapPath("~/" + application.Logo));
        }
    }
}
