<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ClearDatabase.aspx.cs" Inherits="RaidTracker.Documentation.ClearDatabase" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Raid Tracker - Clear the database</title>
</head>
<body>
    <form id="form1" runat="server">
    <div>
        <p>Deletes every player, raid, loot and attendance record.</p>
        <asp:Button ID="btnDel" runat="server" Text="Clear the database" OnClick="btnDel_Click" OnClientClick="return confirm('Delete all data?');" />
    </div>
    </form>
</body>
</html>
