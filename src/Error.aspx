<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Error.aspx.cs" Inherits="Error" MasterPageFile="~/Main.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="title" runat="Server">出错了</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="head" runat="Server"></asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="content" runat="Server">
    <div class="alert alert-danger">无法完成此请求：您没有访问此页面的权限，或者处理时发生了错误。</div>
</asp:Content>
