<%@ Page Language="C#" ContentType="text/html; charset=utf-8" CodeFile="play.aspx.cs" Inherits="game_play" %>
<html>
<head runat="server"></head>
<body><asp:Label ID="Label1" runat="server" /></body>
</html>
