<%@ Page Language="C#" ContentType="text/html; charset=utf-8" CodeFile="002_4899/src/aspx_4899/__4899/bigclass.aspx.cs" Inherits="game_bigclass" %>
<html>
<head runat="server"></head>
<body><asp:Label ID="Label1" runat="server" /></body>
</html>
