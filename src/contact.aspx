<%@ Page Title="Contact Us" Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeBehind="contact.aspx.cs" Inherits="ComputerStore.contact" %>

<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h1>Contact Us</h1>
    <asp:Panel ID="Panel1" runat="server">
        <form id="contactForm" runat="server">
            <asp:ScriptManager ID="ScriptManager1" runat="server"></asp:ScriptManager>
            <label for="name">Name:</label>
            <asp:TextBox ID="name" runat="server"></asp:TextBox>
            <asp:RequiredFieldValidator ID="RequiredFieldValidator11" runat="server" ControlToValidate="name" ErrorMessage="Please enter your name." ForeColor="Red"></asp:RequiredFieldValidator>
            <br />
            <label for="email">E-mail:</label>
            <asp:TextBox ID="email" runat="server"></asp:TextBox>
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="email" ErrorMessage="Please enter your e-mail address." ForeColor="Red"></asp:RequiredFieldValidator>
            <asp:RegularExpressionValidator ID="RegularExpressionValidator23" runat="server" ControlToValidate="email" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Please enter a valid e-mail address." ForeColor="Red"></asp:RegularExpressionValidator>
            <br />
            <label for="subject">Subject:</label>
            <asp:TextBox ID="subject" runat="server"></asp:TextBox>
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="subject" ErrorMessage="Please enter a subject." ForeColor="Red"></asp:RequiredFieldValidator>
            <br />
            <label for="question">Question:</label>
            <asp:TextBox ID="question" runat="server" TextMode="MultiLine" Rows="5" Columns="50"></asp:TextBox>
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="question" ErrorMessage="Please enter your question." ForeColor="Red"></asp:RequiredFieldValidator>
            <br />
            <asp:Button ID="btnSubmit" runat="server" Text="Send" OnClick="Button1_Click" />
        </form>
    </asp:Panel>
</asp:Content>
