<%@ Application Inherits="MVCsampleSQL.MvcApplication" Language="C#" %>
