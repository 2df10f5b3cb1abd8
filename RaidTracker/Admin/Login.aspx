<%@ Page Title="Raid Tracker - Sign in" Language="C#" MasterPageFile="~/Admin/mPage.master" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="RaidTracker.Admin.Login" %>
<asp:Content ID="Content1" ContentPlaceHolderID="cphMain" runat="server">
    <asp:Login ID="LoginFrm" runat="server" DestinationPageUrl="~/Admin/Default.aspx" />
</asp:Content>
