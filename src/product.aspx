<%@ Page Title="Product" Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeBehind="product.aspx.cs" Inherits="ComputerStore.product" %>

<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <form id="productForm" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server"></asp:ScriptManager>
        <asp:Panel ID="prodName" runat="server" CssClass="prodName"></asp:Panel>
        <asp:Image ID="largeProdImg" runat="server" Height="250" />
        <asp:Panel ID="productOverview" runat="server" CssClass="productOverview"></asp:Panel>
        <asp:Image ID="starRating" runat="server" />
        <asp:HyperLink ID="reviewLink" runat="server">Write a review</asp:HyperLink>
        <asp:Panel ID="prodPrice" runat="server" CssClass="prodPrice"></asp:Panel>
        <label for="quantity">Quantity:</label>
        <input type="text" id="quantity" runat="server" value="1" size="2" />
        <asp:LinkButton ID="addProductToCart" runat="server" OnClick="addToCart_Click">Add To Cart</asp:LinkButton>
        <h2>Specifications</h2>
        <asp:Literal ID="productSpecsHolder" runat="server"></asp:Literal>
        <h2>Reviews</h2>
        <asp:Literal ID="reviewsHolder" runat="server"></asp:Literal>
    </form>
</asp:Content>
