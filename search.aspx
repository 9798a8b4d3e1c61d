<%@ Page Language="C#" ContentType="text/html; charset=utf-8" Src="001_part/src/____/_____/App_Web_search.aspx.cdcab7d2.cs" Inherits="game_search" %>
<html>
<head id="Head1" runat="server"></head>
<body><asp:Label ID="Label1" runat="server" /></body>
</html>
