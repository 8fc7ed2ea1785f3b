<%@ Page Title="Password Recovery" Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeBehind="passwordRecovery.aspx.cs" Inherits="ComputerStore.passwordRecovery" %>

<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h1>Recover Your Password</h1>
    <form id="form1" runat="server">
        <span id="usernameLabel" runat="server">Username:</span>
        <input type="text" id="usernameInput" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredUsername" runat="server" ControlToValidate="usernameInput" ValidationGroup="username" ErrorMessage="Please enter your username." ForeColor="Red"></asp:RequiredFieldValidator>
        <asp:Button ID="usernameBtn" runat="server" Text="Next" ValidationGroup="username" OnClick="btnSubmitUsername_Click" />
        <asp:Label ID="errorLabel" runat="server" ForeColor="Red"></asp:Label>

        <asp:Panel ID="securityQuestionsPanel" runat="server" Visible="false">
            <asp:Label ID="question1Label" runat="server"></asp:Label>
            <input type="text" id="answer1" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="answer1" ValidationGroup="answers" ErrorMessage="Please answer this question." ForeColor="Red"></asp:RequiredFieldValidator>
            <br />
            <asp:Label ID="question2Label" runat="server"></asp:Label>
            <input type="text" id="answer2" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="answer2" ValidationGroup="answers" ErrorMessage="Please answer this question." ForeColor="Red"></asp:RequiredFieldValidator>
            <br />
            <asp:Label ID="question3Label" runat="server"></asp:Label>
            <input type="text" id="answer3" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="answer3" ValidationGroup="answers" ErrorMessage="Please answer this question." ForeColor="Red"></asp:RequiredFieldValidator>
            <br />
            <asp:Button ID="questionBtn" runat="server" Text="Submit Answers" ValidationGroup="answers" OnClick="btnSubmitAnswers_Click" />
        </asp:Panel>

        <asp:Panel ID="passRecoveryPanel" runat="server" Visible="false">
            <asp:Label ID="Label1" runat="server" Text="New password:"></asp:Label>
            <asp:TextBox ID="password1" runat="server" TextMode="Password"></asp:TextBox>
            <br />
            <asp:Label ID="Label2" runat="server" Text="Confirm new password:"></asp:Label>
            <asp:TextBox ID="password2" runat="server" TextMode="Password"></asp:TextBox>
            <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="password2" ControlToCompare="password1" ValidationGroup="password" ErrorMessage="The passwords do not match." ForeColor="Red"></asp:CompareValidator>
            <br />
            <asp:Button ID="Button2" runat="server" Text="Update Password" ValidationGroup="password" OnClick="Button2_Click" />
        </asp:Panel>
        <asp:Label ID="resultLabel" runat="server"></asp:Label>
    </form>
</asp:Content>
