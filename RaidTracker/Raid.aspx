<%@ Page Title="Raid Tracker - Raid" Language="C#" MasterPageFile="~/mPage.master" AutoEventWireup="true" CodeBehind="Raid.aspx.cs" Inherits="RaidTracker.Raid" %>
<asp:Content ID="Content1" ContentPlaceHolderID="cphMain" runat="server">
    <h2><asp:Label ID="lblTitle" runat="server" /></h2>
    <div class="note"><asp:Label ID="lblNote" runat="server" /></div>
    <h3>Loot</h3>
    <asp:GridView ID="gvLoot" runat="server" AutoGenerateColumns="False" DataSourceID="sqlDSLoot">
        <Columns>
            <asp:HyperLinkField DataTextField="Name" DataNavigateUrlFields="ItemID" DataNavigateUrlFormatString="Item.aspx?id={0}" HeaderText="Item" />
            <asp:HyperLinkField DataTextField="PlayerName" DataNavigateUrlFields="PlayerID" DataNavigateUrlFormatString="Player.aspx?id={0}" HeaderText="Player" />
            <asp:BoundField DataField="Cost" HeaderText="Cost" />
            <asp:CheckBoxField DataField="Offspec" HeaderText="Off-spec" />
        </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="sqlDSLoot" runat="server" ConnectionString="<%$ ConnectionStrings:DatabaseConnectionString %>"
        SelectCommand="SELECT l.ItemID, l.Name, l.PlayerID, p.Name AS PlayerName, l.Cost, l.Offspec FROM Loot AS l INNER JOIN Player AS p ON p.ID = l.PlayerID WHERE l.RaidID = @RaidID ORDER BY l.ID">
        <SelectParameters>
            <asp:QueryStringParameter Name="RaidID" QueryStringField="id" Type="Int32" />
        </SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="cphSideBar" runat="server">
    <h3>Attendees</h3>
    <asp:GridView ID="gvAttendees" runat="server" AutoGenerateColumns="False" DataSourceID="sqlDSAttendees">
        <Columns>
            <asp:HyperLinkField DataTextField="Name" DataNavigateUrlFields="ID" DataNavigateUrlFormatString="Player.aspx?id={0}" HeaderText="Player" />
            <asp:BoundField DataField="Class" HeaderText="Class" />
        </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="sqlDSAttendees" runat="server" ConnectionString="<%$ ConnectionStrings:DatabaseConnectionString %>"
        SelectCommand="SELECT p.ID, p.Name, p.Class FROM Attendance AS a INNER JOIN Player AS p ON p.ID = a.PlayerID WHERE a.RaidID = @RaidID ORDER BY p.Name">
        <SelectParameters>
            <asp:QueryStringParameter Name="RaidID" QueryStringField="id" Type="Int32" />
        </SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
