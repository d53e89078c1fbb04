<%@ WebService Language="C#" Class="Stubs.Materials.RalroRia" %>
