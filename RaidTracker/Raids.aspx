<%@ Page Title="Raid Tracker - Raids" Language="C#" MasterPageFile="~/mPage.master" AutoEventWireup="true" CodeBehind="Raids.aspx.cs" Inherits="RaidTracker.Raids" %>
<asp:Content ID="Content1" ContentPlaceHolderID="cphMain" runat="server">
    <h2>Raids</h2>
    <asp:GridView ID="gvRaids" runat="server" AutoGenerateColumns="False">
        <Columns>
            <asp:TemplateField HeaderText="Raid"><ItemTemplate><a href="Raid.aspx?id=<%# Eval("ID") %>"><%# HttpUtility.HtmlEncode(Eval("Name")) %></a></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="Instance" HeaderText="Instance" />
            <asp:BoundField DataField="Time" HeaderText="Time" />
        </Columns>
    </asp:GridView>
    <p class="pager"><asp:Literal ID="ltrPager" runat="server" /></p>
</asp:Content>
