<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ErrorPage.aspx.cs" Inherits="ErrorPage" Debug="true" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server"><title>Contoso Storage Manager - Web Client</title><link href="errorPage.css" rel="stylesheet" type="text/css" /></head>
<body>
    <form id="form1" runat="server">

    <div align="center" style="height: 90px">    
        <asp:Image ID="Image1" runat="server" Height="86px" ImageUrl="~/HeaderBackground.png" Width="542px" ImageAlign="Middle" />
    </div>
    <div align="center">
        <asp:Label ID="errLabel" runat="server" ForeColor="Red" Text="Status: Error"></asp:Label>
    </div>

    <br />
    <div align="center"> 
        <asp:Button ID="Button1" runat="server" Text="Back" OnClick="Button1_Click" />
    </div>

    </form>
</body>
</html>
