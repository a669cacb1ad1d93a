<%@ WebHandler Language="C#" Class="Silverlight.Web.LoadLogo" %>
