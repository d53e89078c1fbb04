<%@ WebService Language="C#" Class="CommonService.PsoftVisualMeeting" %>
