<%@ Page Title="Careers" Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeBehind="careers.aspx.cs" Inherits="ComputerStore.careers" %>

<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h1>Careers</h1>
    <p>We have no open positions at the moment. Please check back later.</p>
</asp:Content>
