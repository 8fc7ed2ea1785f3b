<%@ Page Title="Terms" Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeBehind="terms.aspx.cs" Inherits="ComputerStore.terms" %>

<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h1>Terms and Conditions</h1>
    <p>Prices are in dollars and include no taxes until checkout. Orders are final once placed.</p>
</asp:Content>
