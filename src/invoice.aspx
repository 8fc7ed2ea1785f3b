<%@ Page Title="Invoice" Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeBehind="invoice.aspx.cs" Inherits="ComputerStore.invoice" %>

<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h1>Invoice</h1>
    <p>Order #<asp:Label ID="orderNoLabel" runat="server"></asp:Label></p>
    <p>Date: <asp:Label ID="orderDateLabel" runat="server"></asp:Label></p>
    <p>Total: $<asp:Label ID="orderTotalLabel" runat="server"></asp:Label></p>
    <asp:Literal ID="orderItemsHolder" runat="server"></asp:Literal>
    <p>Order Total: $<asp:Label ID="bottomTotalLabel" runat="server"></asp:Label></p>
</asp:Content>
