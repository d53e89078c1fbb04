<%@ WebService Language="C#" Class="CommonService.BrinotiaWebServiceSystemBELTENOR" %>
