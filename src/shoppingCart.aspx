<%@ Page Title="Shopping Cart" Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeBehind="shoppingCart.aspx.cs" Inherits="ComputerStore.shoppingCart" %>

<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <div id="prodBan" runat="server"><h1>Your Shopping Cart</h1></div>
    <asp:Panel ID="orderPanel" runat="server">
        <asp:Literal ID="ordersLiteral" runat="server"></asp:Literal>
    </asp:Panel>
    <form id="cartForm" runat="server">
        <div class="totals">
            Products: $<asp:Label ID="prodTotalLabel" runat="server" ClientIDMode="Static" Text="0.00"></asp:Label><br />
            Environmental handling fee: $<asp:Label ID="EVHLabel" runat="server" ClientIDMode="Static" Text="0.00"></asp:Label><br />
            Subtotal: $<asp:Label ID="subtotalLabel" runat="server" ClientIDMode="Static" Text="0.00"></asp:Label><br />
            PST: $<asp:Label ID="PSTLabel" runat="server" ClientIDMode="Static" Text="0.00"></asp:Label><br />
            GST: $<asp:Label ID="GSTLabel" runat="server" ClientIDMode="Static" Text="0.00"></asp:Label><br />
            Total: $<asp:Label ID="TotalLabel" runat="server" ClientIDMode="Static" Text="0.00"></asp:Label>
        </div>
        <asp:HiddenField ID="hf" runat="server" ClientIDMode="Static" />
        <asp:LinkButton ID="submitOrder" runat="server" OnClick="submitOrder_Click">Place Order</asp:LinkButton>
    </form>
</asp:Content>
