<%@ WebService Language="C#" Class="MfpSink" %>
