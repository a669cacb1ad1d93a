<%@ WebHandler Language="C#" Class="Silverlight.Web.LoadModule" %>
