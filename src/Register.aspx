<%@ Page Title="Register" Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeBehind="Register.aspx.cs" Inherits="ComputerStore.Register" %>

<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h1>Register</h1>
    <form id="registerForm" runat="server">
        <asp:ValidationSummary ID="ValidationSummary1" runat="server" ForeColor="Red" />
        <label for="first_name">First name:</label>
        <asp:TextBox ID="first_name" runat="server"></asp:TextBox>
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="first_name" ErrorMessage="First name is required." Text="*" ForeColor="Red"></asp:RequiredFieldValidator>
        <br />
        <label for="last_name">Last name:</label>
        <asp:TextBox ID="last_name" runat="server"></asp:TextBox>
        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="last_name" ErrorMessage="Last name is required." Text="*" ForeColor="Red"></asp:RequiredFieldValidator>
        <br />
        <label for="address">Address:</label>
        <asp:TextBox ID="address" runat="server"></asp:TextBox>
        <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="address" ErrorMessage="Address is required." Text="*" ForeColor="Red"></asp:RequiredFieldValidator>
        <br />
        <label for="phone">Phone:</label>
        <asp:TextBox ID="phone" runat="server"></asp:TextBox>
        <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="phone" ErrorMessage="Phone is required." Text="*" ForeColor="Red"></asp:RequiredFieldValidator>
        <br />
        <label for="email">E-mail:</label>
        <asp:TextBox ID="email" runat="server"></asp:TextBox>
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="email" ErrorMessage="E-mail is required." Text="*" ForeColor="Red"></asp:RequiredFieldValidator>
        <asp:RegularExpressionValidator ID="emailValidator" runat="server" ControlToValidate="email" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Please enter a valid e-mail address." Text="*" ForeColor="Red"></asp:RegularExpressionValidator>
        <br />
        <label for="username">Username:</label>
        <asp:TextBox ID="username" runat="server"></asp:TextBox>
        <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="username" ErrorMessage="Username is required." Text="*" ForeColor="Red"></asp:RequiredFieldValidator>
        <asp:CustomValidator ID="usernameValidator" runat="server" ControlToValidate="username" OnServerValidate="checkUsername" ErrorMessage="That username is already taken." Text="*" ForeColor="Red"></asp:CustomValidator>
        <br />
        <label for="password">Password:</label>
        <asp:TextBox ID="password" runat="server" TextMode="Password"></asp:TextBox>
        <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="password" ErrorMessage="Password is required." Text="*" ForeColor="Red"></asp:RequiredFieldValidator>
        <br />
        <label for="confirm_password">Confirm password:</label>
        <asp:TextBox ID="confirm_password" runat="server" TextMode="Password"></asp:TextBox>
        <asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="confirm_password" ErrorMessage="Confirm password is required." Text="*" ForeColor="Red"></asp:RequiredFieldValidator>
        <asp:CompareValidator ID="passwordValidator" runat="server" ControlToValidate="confirm_password" ControlToCompare="password" ErrorMessage="The passwords do not match." Text="*" ForeColor="Red"></asp:CompareValidator>
        <br />
        <label for="security1">Security question 1:</label>
        <asp:TextBox ID="security1" runat="server"></asp:TextBox>
        <asp:RequiredFieldValidator ID="RequiredFieldValidator9" runat="server" ControlToValidate="security1" ErrorMessage="Security question 1 is required." Text="*" ForeColor="Red"></asp:RequiredFieldValidator>
        <br />
        <label for="answer1">Answer 1:</label>
        <asp:TextBox ID="answer1" runat="server"></asp:TextBox>
        <asp:RequiredFieldValidator ID="RequiredFieldValidator10" runat="server" ControlToValidate="answer1" ErrorMessage="Answer 1 is required." Text="*" ForeColor="Red"></asp:RequiredFieldValidator>
        <br />
        <label for="security2">Security question 2:</label>
        <asp:TextBox ID="security2" runat="server"></asp:TextBox>
        <asp:RequiredFieldValidator ID="RequiredFieldValidator11" runat="server" ControlToValidate="security2" ErrorMessage="Security question 2 is required." Text="*" ForeColor="Red"></asp:RequiredFieldValidator>
        <br />
        <label for="answer2">Answer 2:</label>
        <asp:TextBox ID="answer2" runat="server"></asp:TextBox>
        <asp:RequiredFieldValidator ID="RequiredFieldValidator12" runat="server" ControlToValidate="answer2" ErrorMessage="Answer 2 is required." Text="*" ForeColor="Red"></asp:RequiredFieldValidator>
        <br />
        <label for="security3">Security question 3:</label>
        <asp:TextBox ID="security3" runat="server"></asp:TextBox>
        <asp:RequiredFieldValidator ID="RequiredFieldValidator13" runat="server" ControlToValidate="security3" ErrorMessage="Security question 3 is required." Text="*" ForeColor="Red"></asp:RequiredFieldValidator>
        <br />
        <label for="answer3">Answer 3:</label>
        <asp:TextBox ID="answer3" runat="server"></asp:TextBox>
        <asp:RequiredFieldValidator ID="RequiredFieldValidator14" runat="server" ControlToValidate="answer3" ErrorMessage="Answer 3 is required." Text="*" ForeColor="Red"></asp:RequiredFieldValidator>
        <br />
        <asp:Button ID="submit_button" runat="server" Text="Register" OnClick="submit_button_Click" />
    </form>
</asp:Content>
