<%@ WebService Language="C#" Class="CommonService.CustomCodingService" %>
