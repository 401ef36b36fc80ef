<%@ Application Language="C#" Inherits="WebCore.Global" %>
