<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GwOpStop.aspx.cs" Inherits="GwOpStop" MasterPageFile="~/Main.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="title" runat="Server">通道停用</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="head" runat="Server"></asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="content" runat="Server">
    <div class="input-group m-b">
        <span class="input-group-addon">通道</span>
        <select name="opid" class="form-control"><%=GenerateOPIDOptions() %></select>
    </div>
</asp:Content>
