using System.Web;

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
        }
    }
}
