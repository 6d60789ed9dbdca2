<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GwBlackPool.aspx.cs" Inherits="_GwBlackPool" MasterPageFile="~/Main.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="title" runat="Server">黑名单池</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="head" runat="Server"></asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="content" runat="Server">
    <div class="input-group m-b">
        <span class="input-group-addon">黑名单池</span>
        <select name="poolid" class="form-control"><%=GenerateOPIDOptions() %></select>
    </div>
</asp:Content>
