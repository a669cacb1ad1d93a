<%@ WebService Language="C#" Class="Silverlight.Web.SlWebService" %>
