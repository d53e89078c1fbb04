<%@ WebService Language="C#" Class="Stubs.Uuia" %>
