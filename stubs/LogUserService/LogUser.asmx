<%-- Stand-in for the LogUser sign-in web service (not the real service); the class is in bin/LogUserService.exe. --%>
<%@ WebService Language="C#" Class="LogUserService.LogUser, LogUserService" %>
