<%@ WebService Language="C#" Class="CommonService.BrinotiaLbService" %>
