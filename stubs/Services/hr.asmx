<%@ WebService Language="C#" Class="Stubs.Hr.HrService" %>
