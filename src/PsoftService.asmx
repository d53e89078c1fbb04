<%@ WebService Language="C#" Class="CommonService.PsoftService" %>
