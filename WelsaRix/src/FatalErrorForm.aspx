<%@ Page Language="C#" Inherits="FatalErrorForm" %>
<!DOCTYPE html>
<html><head><title>FatalErrorForm</title></head><body><p><%= detail %></p></body></html>
