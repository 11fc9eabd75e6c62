<%@ Page Language="C#" AutoEventWireup="true" Inherits="HttpScanReceiver" %>
