<%@ WebService Language="C#" Class="CommonService.FunctionCalcInterfaceWS" %>
