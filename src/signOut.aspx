<%@ Page Title="Sign Out" Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeBehind="signOut.aspx.cs" Inherits="ComputerStore.signOut" %>

<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
</asp:Content>
