<%@ Page Title="Write A Review" Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeBehind="productReview.aspx.cs" Inherits="ComputerStore.productReview" %>

<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h1><asp:Label ID="theProductName" runat="server"></asp:Label></h1>
    <asp:Image ID="prodImg" runat="server" Height="150" />
    <form id="reviewForm" runat="server">
        <asp:ScriptManager ID="ScriptManager2" runat="server"></asp:ScriptManager>
        <asp:Label ID="theNameLabel" runat="server" Text="Name:"></asp:Label>
        <asp:TextBox ID="theName" runat="server"></asp:TextBox>
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="theName" ErrorMessage="Please enter your name." ForeColor="Red"></asp:RequiredFieldValidator>
        <br />
        <label for="theTitle">Title:</label>
        <asp:TextBox ID="theTitle" runat="server"></asp:TextBox>
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="theTitle" ErrorMessage="Please enter a title." ForeColor="Red"></asp:RequiredFieldValidator>
        <br />
        <label for="theReview">Review:</label>
        <asp:TextBox ID="theReview" runat="server" TextMode="MultiLine" Rows="5" Columns="50"></asp:TextBox>
        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="theReview" ErrorMessage="Please write your review." ForeColor="Red"></asp:RequiredFieldValidator>
        <br />
        Rating:
        <label><input type="radio" name="rating" value="1" />1</label>
        <label><input type="radio" name="rating" value="2" />2</label>
        <label><input type="radio" name="rating" value="3" />3</label>
        <label><input type="radio" name="rating" value="4" />4</label>
        <label><input type="radio" name="rating" value="5" />5</label>
        <br />
        <asp:LinkButton ID="LinkButton1" runat="server" OnClick="submitReview_Click">Submit Review</asp:LinkButton>
    </form>
</asp:Content>
