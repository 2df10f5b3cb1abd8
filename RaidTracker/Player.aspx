<%@ Page Title="Raid Tracker - Player" Language="C#" MasterPageFile="~/mPage.master" AutoEventWireup="true" CodeBehind="Player.aspx.cs" Inherits="RaidTracker.Player" %>
<asp:Content ID="Content1" ContentPlaceHolderID="cphMain" runat="server">
    <h2><asp:Label ID="lblTitle" runat="server" /></h2>
    <p><asp:Literal ID="ltrPlayerInfo" runat="server" /></p>
    <p><asp:HyperLink ID="hlArmory" runat="server" Text="Armory" Target="_blank" /></p>
    <h3>Loot</h3>
    <asp:GridView ID="gvLoot" runat="server" AutoGenerateColumns="False" DataSourceID="sqlDSLoot">
        <Columns>
            <asp:HyperLinkField DataTextField="Name" DataNavigateUrlFields="ItemID" DataNavigateUrlFormatString="Item.aspx?id={0}" HeaderText="Item" />
            <asp:TemplateField HeaderText="Raid"><ItemTemplate><a href="Raid.aspx?id=<%# Eval("RaidID") %>"><%# HttpUtility.HtmlEncode(Eval("RaidName")) %></a></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="Cost" HeaderText="Cost" />
            <asp:CheckBoxField DataField="Offspec" HeaderText="Off-spec" />
        </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="sqlDSLoot" runat="server" ConnectionString="<%$ ConnectionStrings:DatabaseConnectionString %>"
        SelectCommand="SELECT l.ItemID, l.Name, l.RaidID, r.Name AS RaidName, l.Cost, l.Offspec FROM Loot AS l INNER JOIN Raid AS r ON r.ID = l.RaidID WHERE l.PlayerID = @PlayerID ORDER BY r.Time DESC">
        <SelectParameters>
            <asp:Parameter Name="PlayerID" Type="Int32" />
        </SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="cphSideBar" runat="server">
    <h3>Attendance</h3>
    <asp:GridView ID="gvAtt" runat="server" AutoGenerateColumns="False" DataSourceID="sqlDSAttendance">
        <Columns>
            <asp:TemplateField HeaderText="Raid"><ItemTemplate><a href="Raid.aspx?id=<%# Eval("ID") %>"><%# HttpUtility.HtmlEncode(Eval("Name")) %></a></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="Time" HeaderText="Time" />
        </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="sqlDSAttendance" runat="server" ConnectionString="<%$ ConnectionStrings:DatabaseConnectionString %>"
        SelectCommand="SELECT r.ID, r.Name, r.Time FROM Attendance AS a INNER JOIN Raid AS r ON r.ID = a.RaidID WHERE a.PlayerID = @PlayerID ORDER BY r.Time DESC">
        <SelectParameters>
            <asp:QueryStringParameter Name="PlayerID" QueryStringField="id" Type="Int32" />
        </SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
