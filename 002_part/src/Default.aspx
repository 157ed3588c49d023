<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="_Default" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>PoINT Storage Manager - Web Client</title>
    <link href="defaultPage.css" rel="stylesheet" type="text/css" />
</head>

<body>
    <form id="form1" runat="server" defaultfocus="TextBox1">

<script type="text/javascript">
</script>

    <div align="center" style="height: 86px">    
        <asp:Image ID="Image1" runat="server" Height="86px" ImageUrl="~/HeaderBackground.png" Width="542px" ImageAlign="Middle" />
        <asp:Label ID="progLabel" runat="server" Text="Enter path name of file or directory here:"></asp:Label>
    </div>
        <br />
    <div align="center">
        <asp:TextBox ID="TextBox1" runat="server" Width="775px"></asp:TextBox>   
    </div>
        <br />
    <div align="center">  
        <asp:Button ID="StartBtn0" runat="server" Text="Start archiving" Width="115px" UseSubmitBehavior="false" OnClick="StartBtn0_Click" />  
        <asp:Button ID="StartBtn" runat="server" Text="Start file retrieval" Width="115px" UseSubmitBehavior="false" OnClick="StartBtn_Click" />  
    </div>   
    </form>
</body>
</html>
