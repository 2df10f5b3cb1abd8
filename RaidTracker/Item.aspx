<%@ Page Title="Raid Tracker - Item" Language="C#" MasterPageFile="~/mPage.master" AutoEventWireup="true" CodeBehind="Item.aspx.cs" Inherits="RaidTracker.Item" %>
<asp:Content ID="Content1" ContentPlaceHolderID="cphMain" runat="server">
    <h2><asp:Label ID="lblTitle" runat="server" /></h2>
    <p><asp:Literal ID="ltrItemInfo" runat="server" /></p>
    <asp:GridView ID="gvLoot" runat="server" AutoGenerateColumns="False" DataSourceID="sqlDSLoot">
        <Columns>
            <asp:HyperLinkField DataTextField="PlayerName" DataNavigateUrlFields="PlayerID" DataNavigateUrlFormatString="Player.aspx?id={0}" HeaderText="Player" />
            <asp:TemplateField HeaderText="Raid"><ItemTemplate><a href="Raid.aspx?id=<%# Eval("RaidID") %>"><%# HttpUtility.HtmlEncode(Eval("RaidName")) %></a></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="Time" HeaderText="Time" />
            <asp:BoundField DataField="Cost" HeaderText="Cost" />
            <asp:CheckBoxField DataField="Offspec" HeaderText="Off-spec" />
        </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="sqlDSLoot" runat="server" ConnectionString="<%$ ConnectionStrings:DatabaseConnectionString %>"
        SelectCommand="SELECT l.PlayerID, p.Name AS PlayerName, l.RaidID, r.Name AS RaidName, r.Time, l.Cost, l.Offspec FROM Loot AS l INNER JOIN Player AS p ON p.ID = l.PlayerID INNER JOIN Raid AS r ON r.ID = l.RaidID WHERE l.ItemID = @ItemID ORDER BY r.Time DESC">
        <SelectParameters>
            <asp:QueryStringParameter Name="ItemID" QueryStringField="id" Type="Int32" />
        </SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
