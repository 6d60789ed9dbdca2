<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GwTransfer.aspx.cs" Inherits="GwTransfer" MasterPageFile="~/Main.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="title" runat="Server">转发</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="head" runat="Server"></asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="content" runat="Server">
    <h4>转发</h4>
</asp:Content>
