<%@ WebService Language="C#" CodeBehind="AutoComplete.asmx.cs" Class="RaidTracker.Admin.AutoComplete" %>
