/*
 * Streams a theme's package file: the id query value becomes a Guid, ICoreService looks up the
 * theme, and the file at its Package path is written out as raw bytes.
 */
using System;
using System.Web;
using SmartSpace;
using SmartSpace.Core;

namespace Silverlight.Web
{
    /// <summary>
    /// LoadTheme 的摘要说明
    /// </summary>
    public class LoadTheme : IHttpHandler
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
            Guid themeId = new Guid(context.Request.QueryString["id"]);
            ICoreService dbService = SlWebContainer.Get<ICoreService>();
            Theme theme = dbService.GetTheme(themeId);
            context.Response.ContentType = "application/octet-stream";
            // Package is taken as relative to the site root, so "~/" is prefixed before MapPath
            // resolves it.
            context.Response.WriteFile(context.Server.MapPath("~/" + theme.Package));
        }
    }
}
