<%@ Page Title="Raid Tracker - Players" Language="C#" MasterPageFile="~/Admin/mPage.master" AutoEventWireup="true" CodeBehind="Players.aspx.cs" Inherits="RaidTracker.Admin.Players" %>
<asp:Content ID="Content1" ContentPlaceHolderID="cphMain" runat="server">
    <h2>Players</h2>
    <asp:GridView ID="gvPlayers" runat="server" AutoGenerateColumns="False" DataSourceID="sqlDSPlayers" DataKeyNames="ID" AutoGenerateEditButton="True">
        <Columns>
            <asp:BoundField DataField="Name" HeaderText="Name" ReadOnly="True" />
            <asp:BoundField DataField="Class" HeaderText="Class" />
            <asp:BoundField DataField="Earned" HeaderText="Earned" ReadOnly="True" />
            <asp:BoundField DataField="Spent" HeaderText="Spent" ReadOnly="True" />
        </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="sqlDSPlayers" runat="server" ConnectionString="<%$ ConnectionStrings:DatabaseConnectionString %>"
        SelectCommand="SELECT ID, Name, Class, Earned, Spent FROM Player ORDER BY Name"
        UpdateCommand="UPDATE Player SET Class = @Class WHERE ID = @ID">
        <UpdateParameters>
            <asp:Parameter Name="Class" Type="String" />
            <asp:Parameter Name="ID" Type="Int32" />
        </UpdateParameters>
    </asp:SqlDataSource>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="cphSideBar" runat="server">
    <p><asp:Button ID="btnFindClass" runat="server" Text="Find classes" OnClick="btnFindClass_Click" /></p>
    <p><asp:Label ID="lblStatus" runat="server" /></p>
</asp:Content>
