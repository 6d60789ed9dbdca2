<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GwStrategy.aspx.cs" Inherits="_GwStrategy" MasterPageFile="~/Main.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="title" runat="Server">内容策略</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="head" runat="Server"></asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="content" runat="Server">
    <p><a href="GwStrategyUpdate.aspx" class="btn btn-primary btn-xs">添加策略</a></p>
    <form method="post" action="GwStrategyUpdate.aspx">
        <input type="hidden" name="action" value="delSelect" />
        <table class="table table-striped table-hover table-bordered">
            <thead>
                <tr>
                    <th></th>
                    <th>策略名称</th>
                    <th>关键词</th>
                    <th>正则表达式</th>
                    <th>操作</th>
                </tr>
            </thead>
            <tbody>
                <%=RenderStrategyList() %>
            </tbody>
        </table>
        <button type="submit" class="btn btn-danger btn-xs">删除所选</button>
    </form>
</asp:Content>
