<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Setting.aspx.cs" Inherits="SettingPage" MasterPageFile="~/Main.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="title" runat="Server">系统设置</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="head" runat="Server"></asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="content" runat="Server">
    <% if (Setting == null) { %>
    <p>暂无设置</p>
    <% } else { %>
    <table class="table table-bordered">
        <tr><th>设置ID</th><td><%=Setting.SettingID %></td></tr>
        <tr><th>设置内容</th><td><%=HttpUtility.HtmlEncode(Setting.SettingData) %></td></tr>
        <tr><th>更新时间</th><td><%=Setting.UpdateTime.ToString("yyyy-MM-dd HH:mm:ss") %></td></tr>
    </table>
    <% } %>
</asp:Content>
