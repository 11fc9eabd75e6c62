<%@ Page Language="C#" AutoEventWireup="true" Inherits="SetParameter" %>
