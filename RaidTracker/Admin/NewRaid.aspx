<%@ Page Title="Raid Tracker - New raid" Language="C#" MasterPageFile="~/Admin/mPage.master" AutoEventWireup="true" CodeBehind="NewRaid.aspx.cs" Inherits="RaidTracker.Admin.NewRaid" %>
<asp:Content ID="Content1" ContentPlaceHolderID="cphMain" runat="server">
    <h2>New raid</h2>
    <p><asp:Label ID="Label1" runat="server" Text="Instance:" AssociatedControlID="lbInstance" />
        <asp:ListBox ID="lbInstance" runat="server" Rows="5">
            <asp:ListItem>Naxxramas</asp:ListItem>
            <asp:ListItem>The Obsidian Sanctum</asp:ListItem>
            <asp:ListItem>The Eye of Eternity</asp:ListItem>
            <asp:ListItem>Vault of Archavon</asp:ListItem>
            <asp:ListItem>Ulduar</asp:ListItem>
            <asp:ListItem>Trial of the Crusader</asp:ListItem>
            <asp:ListItem>Onyxia's Lair</asp:ListItem>
            <asp:ListItem>Icecrown Citadel</asp:ListItem>
        </asp:ListBox>
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="lbInstance" ErrorMessage="Pick an instance" ForeColor="Red" /></p>
    <p><asp:Label ID="Label4" runat="server" Text="Boss:" AssociatedControlID="tbBossName" /> <asp:TextBox ID="tbBossName" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="tbBossName" ErrorMessage="Type the boss" ForeColor="Red" /></p>
    <p><asp:Label ID="Label5" runat="server" Text="Date:" AssociatedControlID="tbDate" /> <asp:TextBox ID="tbDate" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="tbDate" ErrorMessage="Type the date" ForeColor="Red" /></p>
    <p><asp:Label ID="Label2" runat="server" Text="DKP:" AssociatedControlID="tbDKP" /> <asp:TextBox ID="tbDKP" runat="server" /></p>
    <p><asp:Label ID="Label3" runat="server" Text="Note:" AssociatedControlID="tbNote" /><br />
        <asp:TextBox ID="tbNote" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></p>
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <p>Player: <asp:TextBox ID="tbPlayer" runat="server" autocomplete="off" />
                <asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" CausesValidation="false" /></p>
            <p><asp:ListBox ID="lbPlayers" runat="server" Rows="10" />
                <asp:Button ID="btnRemove" runat="server" Text="Remove" OnClick="btnRemove_Click" CausesValidation="false" /></p>
        </ContentTemplate>
    </asp:UpdatePanel>
    <script type="text/javascript">
        Sys.Application.add_load(function () { actb(document.getElementById('<%= tbPlayer.ClientID %>'), player); });
    </script>
    <p><asp:Button ID="btnImport" runat="server" Text="Save raid" OnClick="btnImport_Click" /></p>
    <p><asp:Literal ID="ltrLog" runat="server" /></p>
</asp:Content>
