/*
 * Streams a module's package file: the id query value becomes a Guid, ICoreService looks up the
 * module, and the file at its Package path is written out as raw bytes.
 */
using System;
using System.Web;
using SmartSpace;
using SmartSpace.Core;

namespace Silverlight.Web
{
    /// <summary>
    /// LoadModule 的摘要说明
    /// </summary>
    public class LoadModule : IHttpHandler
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
            Guid moduleId = new Guid(context.Request.QueryString["id"]);
            ICoreService dbService = SlWebContainer.Get<ICoreService>();
            Module module = dbService.GetModule(moduleId);
            context.Response.ContentType = "application/octet-stream";
            // Package holds a site-relative path, and MapPath turns "~/" plus that path into a
            // physical file path.
            context.Response.WriteFile(context.Server.MapPath("~/" + module.Package));
        }
    }
}
