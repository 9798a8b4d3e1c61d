<%@ Page Language="C#" ContentType="text/html; charset=utf-8" Src="search.aspx.cs" Inherits="game_search" %>
<html>
<head id="Head1" runat="server"></head>
<body><asp:Label ID="Label1" runat="server" /></body>
</html>
