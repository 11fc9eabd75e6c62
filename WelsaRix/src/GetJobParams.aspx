<%@ Page Language="C#" AutoEventWireup="true" Inherits="GetJobParams" ContentType="text/xml" %>
