<%@ Page Title="Package" Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeBehind="package.aspx.cs" Inherits="ComputerStore.package" %>

<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <form id="packageForm" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server"></asp:ScriptManager>
        <h1><asp:Label ID="packageNameLabel" runat="server"></asp:Label></h1>
        <asp:Image ID="packageImg" runat="server" Height="250" />
        <asp:Panel ID="stockList" runat="server" CssClass="stockList">
            Monitor: <asp:Label ID="monitorsLabel" runat="server"></asp:Label><br />
            Keyboard: <asp:Label ID="keyboardsLabel" runat="server"></asp:Label><br />
            Mouse: <asp:Label ID="miceLabel" runat="server"></asp:Label><br />
            Hard Drive: <asp:Label ID="harddrivesLabel" runat="server"></asp:Label><br />
            Memory: <asp:Label ID="ramLabel" runat="server"></asp:Label><br />
            Processor: <asp:Label ID="cpuLabel" runat="server"></asp:Label><br />
            Graphics Card: <asp:Label ID="gpuLabel" runat="server"></asp:Label><br />
            Operating System: <asp:Label ID="operatingsysLabel" runat="server"></asp:Label><br />
        </asp:Panel>
        <asp:Image ID="starRating" runat="server" />
        <asp:HyperLink ID="reviewLink" runat="server">Write a review</asp:HyperLink>
        <asp:Label ID="prodPrice" runat="server" CssClass="prodPrice"></asp:Label>
        <label for="quantity">Quantity:</label>
        <input type="text" id="quantity" runat="server" value="1" size="2" />
        <asp:LinkButton ID="addToCart" runat="server" OnClick="addToCart_Click">Add To Cart</asp:LinkButton>
        <h2>Customize Your Package</h2>
        <div class="component"><asp:Image ID="monitorsImg" runat="server" Height="60" /> <asp:DropDownList ID="monitorsList" runat="server"></asp:DropDownList></div>
        <div class="component"><asp:Image ID="keyboardsImg" runat="server" Height="60" /> <asp:DropDownList ID="keyboardsList" runat="server"></asp:DropDownList></div>
        <div class="component"><asp:Image ID="miceImg" runat="server" Height="60" /> <asp:DropDownList ID="miceList" runat="server"></asp:DropDownList></div>
        <div class="component"><asp:Image ID="harddrivesImg" runat="server" Height="60" /> <asp:DropDownList ID="harddrivesList" runat="server"></asp:DropDownList></div>
        <div class="component"><asp:Image ID="ramImg" runat="server" Height="60" /> <asp:DropDownList ID="ramList" runat="server"></asp:DropDownList></div>
        <div class="component"><asp:Image ID="cpuImg" runat="server" Height="60" /> <asp:DropDownList ID="cpuList" runat="server"></asp:DropDownList></div>
        <div class="component"><asp:Image ID="gpuImg" runat="server" Height="60" /> <asp:DropDownList ID="gpuList" runat="server"></asp:DropDownList></div>
        <div class="component"><asp:Image ID="operatingsysImg" runat="server" Height="60" /> <asp:DropDownList ID="operatingsysList" runat="server"></asp:DropDownList></div>
        <h2>Reviews</h2>
        <asp:Literal ID="reviewsHolder" runat="server"></asp:Literal>
    </form>
</asp:Content>
