<%@ Page Language="C#" AutoEventWireup="true" Inherits="Update" %>
</body>
</html>
