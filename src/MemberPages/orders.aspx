<%@ Page Title="Orders" Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeBehind="orders.aspx.cs" Inherits="ComputerStore.MemberPages.orders" %>

<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h1>Your Orders</h1>
    <asp:Literal ID="orderHolder" runat="server"></asp:Literal>
</asp:Content>
