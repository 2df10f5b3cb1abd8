<%@ Page Title="Raid Tracker - Items" Language="C#" MasterPageFile="~/mPage.master" AutoEventWireup="true" CodeBehind="Items.aspx.cs" Inherits="RaidTracker.Items" %>
<asp:Content ID="Content1" ContentPlaceHolderID="cphMain" runat="server">
    <h2>Items</h2>
    <asp:GridView ID="gvItemList" runat="server" AutoGenerateColumns="False" DataSourceID="sqlDSItemList">
        <Columns>
            <asp:HyperLinkField DataTextField="Name" DataNavigateUrlFields="ItemID" DataNavigateUrlFormatString="Item.aspx?id={0}" HeaderText="Item" />
            <asp:BoundField DataField="Looted" HeaderText="Times looted" />
        </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="sqlDSItemList" runat="server" ConnectionString="<%$ ConnectionStrings:DatabaseConnectionString %>"
        SelectCommand="SELECT ItemID, MAX(Name) AS Name, COUNT(*) AS Looted FROM Loot GROUP BY ItemID ORDER BY MAX(Name)" />
</asp:Content>
