<%@ WebService Language="C#" Class="CommonService.BrinotiaWebServiceBaseDataBELTENOR" %>
