<%@ WebService Language="C#" Class="CommonService.BrinotiaBELTENOR" %>
