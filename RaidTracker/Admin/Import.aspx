<%@ Page Title="Raid Tracker - Import" Language="C#" MasterPageFile="~/Admin/mPage.master" AutoEventWireup="true" CodeBehind="Import.aspx.cs" Inherits="RaidTracker.Admin.Import" ValidateRequest="false" %>
<asp:Content ID="Content1" ContentPlaceHolderID="cphMain" runat="server">
    <h2>Import a raid</h2>
    <p><asp:Label ID="Label2" runat="server" Text="DKP:" AssociatedControlID="tbDKP" /> <asp:TextBox ID="tbDKP" runat="server" /></p>
    <p><asp:Label ID="Label3" runat="server" Text="Note:" AssociatedControlID="tbNote" /><br />
        <asp:TextBox ID="tbNote" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></p>
    <p><asp:Label ID="Label1" runat="server" Text="Raid XML:" AssociatedControlID="tbInput" />
        <asp:RequiredFieldValidator ID="rfvData" runat="server" ControlToValidate="tbInput" ErrorMessage="Paste the raid's XML" ForeColor="Red" /><br />
        <asp:TextBox ID="tbInput" runat="server" TextMode="MultiLine" Rows="15" Columns="80" /></p>
    <p><asp:CheckBox ID="cbAutoOS" runat="server" Text="Loot that costs nothing is off-spec" /></p>
    <p><asp:Button ID="btnImport" runat="server" Text="Import" OnClick="btnImport_Click" /></p>
    <p><asp:Literal ID="ltrLog" runat="server" /></p>
</asp:Content>
