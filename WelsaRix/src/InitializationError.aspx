<%@ Page Language="C#" Inherits="InitializationError" %>
<!DOCTYPE html>
<html><head><title>InitializationError</title></head><body><p><%= detail %></p></body></html>
