<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ProgressPage.aspx.cs" Inherits="ProgressPage" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>PoINT Storage Manager - Web Client</title>
    <link href="progressPage.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
    <div align="center" style="height: 86px">
        <asp:Image ID="Image1" runat="server" Height="86px" ImageUrl="~/HeaderBackground.png" Width="542px" ImageAlign="Middle" />
    </div>
    <div align="center">
        <asp:Label ID="progLabel" runat="server" Text="Status:"></asp:Label>
    </div>
        <br />
    <div align="center">
        <asp:TextBox ID="TextBox1" runat="server" Width="775px"></asp:TextBox>
    </div>
        <br />
    <div align="center">
        <asp:Button ID="StartBtn" runat="server" Text="Back" OnClick="StartBtn_Click" />
    </div>
    </form>
</body>
</html>
