<%@ Page Title="Raid Tracker - Loot" Language="C#" MasterPageFile="~/Admin/mPage.master" AutoEventWireup="true" CodeBehind="Loot.aspx.cs" Inherits="RaidTracker.Admin.Loot" %>
<asp:Content ID="Content1" ContentPlaceHolderID="cphMain" runat="server">
    <h2>Loot</h2>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataSourceID="sqlDSLoot" AllowPaging="True" PageSize="20">
        <Columns>
            <asp:BoundField DataField="Name" HeaderText="Item" />
            <asp:BoundField DataField="ItemID" HeaderText="Item id" />
            <asp:BoundField DataField="RaidName" HeaderText="Raid" />
            <asp:BoundField DataField="PlayerName" HeaderText="Player" />
            <asp:BoundField DataField="Cost" HeaderText="Cost" />
            <asp:CheckBoxField DataField="Offspec" HeaderText="Off-spec" />
        </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="sqlDSLoot" runat="server" ConnectionString="<%$ ConnectionStrings:DatabaseConnectionString %>"
        SelectCommand="SELECT l.ID, l.Name, l.ItemID, r.Name AS RaidName, p.Name AS PlayerName, l.Cost, l.Offspec FROM Loot AS l INNER JOIN Raid AS r ON r.ID = l.RaidID INNER JOIN Player AS p ON p.ID = l.PlayerID ORDER BY l.ID DESC" />
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="cphSideBar" runat="server">
    <h3>Add loot</h3>
    <p><asp:Label ID="Label1" runat="server" Text="Item:" AssociatedControlID="tbName" /> <asp:TextBox ID="tbName" runat="server" />
        <asp:Button ID="btnWowhead" runat="server" Text="Search Armory" OnClick="btnWowhead_Click" /></p>
    <p><asp:Label ID="Label2" runat="server" Text="Item id:" AssociatedControlID="tbItemID" /> <asp:TextBox ID="tbItemID" runat="server" /></p>
    <p><asp:Label ID="Label3" runat="server" Text="Raid:" AssociatedControlID="tbBossID" /> <asp:TextBox ID="tbBossID" runat="server" autocomplete="off" /></p>
    <p><asp:Label ID="Label4" runat="server" Text="Character:" AssociatedControlID="tbChar" /> <asp:TextBox ID="tbChar" runat="server" autocomplete="off" /></p>
    <p><asp:Label ID="Label5" runat="server" Text="Cost:" AssociatedControlID="tbCost" /> <asp:TextBox ID="tbCost" runat="server" /></p>
    <p><asp:CheckBox ID="cbOS" runat="server" Text="Off-spec" /></p>
    <p><asp:Button ID="btnAdd" runat="server" Text="Add loot" OnClick="btnAdd_Click" /></p>
    <p><asp:Label ID="lblInfo" runat="server" /></p>
    <script type="text/javascript">
        actb_l(document.getElementById('<%= tbBossID.ClientID %>'), data);
        actb(document.getElementById('<%= tbChar.ClientID %>'), player);
    </script>
</asp:Content>
