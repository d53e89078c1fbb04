<%@ WebService Language="C#" Class="Stubs.Law.LawsysImpl" %>
