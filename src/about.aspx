<%@ Page Title="About" Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeBehind="about.aspx.cs" Inherits="ComputerStore.about" %>

<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h1>About Us</h1>
    <p>The Computer Store sells computer parts and complete packages online.</p>
</asp:Content>
