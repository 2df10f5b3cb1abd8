<%@ Page Title="Raid Tracker - Users" Language="C#" MasterPageFile="~/Admin/mPage.master" AutoEventWireup="true" CodeBehind="Users.aspx.cs" Inherits="RaidTracker.Admin.Users" %>
<asp:Content ID="Content1" ContentPlaceHolderID="cphMain" runat="server">
    <h2>Users</h2>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataSourceID="sqlDSUsers">
        <Columns>
            <asp:BoundField DataField="Username" HeaderText="User" />
            <asp:BoundField DataField="Email" HeaderText="E-mail" />
            <asp:BoundField DataField="CreationDate" HeaderText="Created" />
            <asp:BoundField DataField="LastLoginDate" HeaderText="Last sign-in" />
        </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="sqlDSUsers" runat="server" ConnectionString="<%$ ConnectionStrings:LocalSqliteServer %>"
        ProviderName="<%$ ConnectionStrings:LocalSqliteServer.ProviderName %>"
        SelectCommand="SELECT Username, Email, CreationDate, LastLoginDate FROM Users WHERE ApplicationName = @ApplicationName ORDER BY Username">
        <SelectParameters>
            <asp:Parameter Name="ApplicationName" DefaultValue="/" />
        </SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="cphSideBar" runat="server">
    <asp:CreateUserWizard ID="CreateUserWizard1" runat="server" LoginCreatedUser="false">
        <WizardSteps>
            <asp:CreateUserWizardStep ID="CreateUserWizardStep1" runat="server" />
            <asp:CompleteWizardStep ID="CompleteWizardStep1" runat="server" />
        </WizardSteps>
    </asp:CreateUserWizard>
    <asp:ChangePassword ID="ChangePassword1" runat="server" />
</asp:Content>
