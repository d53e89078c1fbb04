<%@ WebService Language="C#" Class="Stubs.Archive.FileService" %>
