<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GwOp.aspx.cs" Inherits="_GwOp" MasterPageFile="~/Main.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="title" runat="Server">通道管理</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="head" runat="Server"></asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="content" runat="Server">
    <div class="input-group m-b">
        <span class="input-group-addon">网关</span>
        <select name="apid" class="form-control"><%=GenerateOPIDOptions() %></select>
    </div>
</asp:Content>
