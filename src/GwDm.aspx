<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GwDm.aspx.cs" Inherits="_GwDm" MasterPageFile="~/Main.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="title" runat="Server">状态报告</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="head" runat="Server"></asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="content" runat="Server">
    <h4>状态报告</h4>
</asp:Content>
