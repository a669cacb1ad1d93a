<%@ WebHandler Language="C#" Class="Silverlight.Web.LoadTheme" %>
