<%@ Page Title="Sign In" Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="ComputerStore.Login" %>

<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h1>Sign In</h1>
    <form id="form1" runat="server">
        <label for="usernameInput">Username:</label>
        <input type="text" id="usernameInput" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredUsername" runat="server" ControlToValidate="usernameInput" ErrorMessage="Please enter your username." ForeColor="Red"></asp:RequiredFieldValidator>
        <br />
        <label for="passwordInput">Password:</label>
        <input type="password" id="passwordInput" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredPassword" runat="server" ControlToValidate="passwordInput" ErrorMessage="Please enter your password." ForeColor="Red"></asp:RequiredFieldValidator>
        <br />
        <asp:Button ID="btnSubmitForm" runat="server" Text="Sign In" OnClick="btnSubmitForm_Click" />
        <asp:HyperLink ID="passRecovery" runat="server" NavigateUrl="passwordRecovery.aspx">Forgot your password?</asp:HyperLink>
        <br />
        <asp:Label ID="incorrectLogin" runat="server" ForeColor="Red"></asp:Label>
    </form>
</asp:Content>
