<%@ Page Title="Raid Tracker - Administration" Language="C#" MasterPageFile="~/Admin/mPage.master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="RaidTracker.Admin.Default" %>
<asp:Content ID="Content1" ContentPlaceHolderID="cphMain" runat="server">
    <h2>Administration</h2>
    <ul>
        <li><a href="Import.aspx">Import a raid</a></li>
        <li><a href="NewRaid.aspx">New raid</a></li>
        <li><a href="Loot.aspx">Add loot</a></li>
        <li><a href="Players.aspx">Players</a></li>
        <li><a href="Raids.aspx">Raids</a></li>
        <li><a href="Users.aspx">Users</a></li>
    </ul>
</asp:Content>
