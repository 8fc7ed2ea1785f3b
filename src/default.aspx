<%@ Page Title="Home" Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeBehind="WebForm1.aspx.cs" Inherits="ComputerStore.WebForm1" %>

<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h1>Welcome to the Computer Store</h1>
    <p>Monitors, keyboards, mice, drives, memory, processors, graphics cards, operating systems and ready-made packages.</p>
</asp:Content>
