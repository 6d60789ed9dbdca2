<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GwClient.aspx.cs" Inherits="_GwClient" MasterPageFile="~/Main.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="title" runat="Server">客户</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="head" runat="Server"></asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="content" runat="Server">
    <h4>客户</h4>
</asp:Content>
