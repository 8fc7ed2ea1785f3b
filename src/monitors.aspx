<%@ Page Title="Products" Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeBehind="monitors.aspx.cs" Inherits="ComputerStore.monitors" %>

<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <div id="prodBan" runat="server"></div>
    <div class="productGrid">
        <asp:Literal ID="productGridHolder" runat="server"></asp:Literal>
    </div>
    <div class="productGrid">
        <asp:Literal ID="productGridHolder2" runat="server"></asp:Literal>
    </div>
</asp:Content>
