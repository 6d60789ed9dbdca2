<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Pass.aspx.cs" Inherits="_Pass" MasterPageFile="~/Main.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="title" runat="Server">登录</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="head" runat="Server"></asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="content" runat="Server">
    <form method="post" action="Pass.aspx" class="form-horizontal col-md-4">
        <% if (!string.IsNullOrEmpty(Message)) { %>
        <div class="alert alert-danger"><%=Message %></div>
        <% } %>
        <div class="form-group">
            <label>用户名</label>
            <input type="text" name="UserName" class="form-control" />
        </div>
        <div class="form-group">
            <label>密码</label>
            <input type="password" name="PassWord" class="form-control" />
        </div>
        <button type="submit" class="btn btn-primary">登录</button>
    </form>
</asp:Content>
