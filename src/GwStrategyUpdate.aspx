<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GwStrategyUpdate.aspx.cs" Inherits="_GwStrategyUpdate" MasterPageFile="~/Main.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="title" runat="Server">内容策略</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="head" runat="Server"></asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="content" runat="Server">
    <form method="post" action="GwStrategyUpdate.aspx" class="col-md-6">
        <input type="hidden" name="action" value="<%=Action == "edit" ? "editDeal" : "addDeal" %>" />
        <input type="hidden" name="StrategyId" value="<%=GwStrategy.StrategyId %>" />
        <div class="form-group">
            <label>策略名称</label>
            <input type="text" name="StrategyName" class="form-control" value="<%=HttpUtility.HtmlAttributeEncode(GwStrategy.StrategyName) %>" />
        </div>
        <div class="form-group">
            <label>关键词</label>
            <textarea name="WordList" class="form-control"><%=HttpUtility.HtmlEncode(GwStrategy.WordList) %></textarea>
        </div>
        <div class="form-group">
            <label>正则表达式</label>
            <textarea name="PatternList" class="form-control"><%=HttpUtility.HtmlEncode(GwStrategy.PatternList) %></textarea>
        </div>
        <button type="submit" class="btn btn-primary">保存</button>
        <a href="GwStrategy.aspx" class="btn btn-default">返回</a>
    </form>
</asp:Content>
