<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GwAuditCache.aspx.cs" Inherits="GwAuditCache" MasterPageFile="~/Main.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="title" runat="Server">审核缓存</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="head" runat="Server"></asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="content" runat="Server">
    <form method="get" action="GwAuditCache.aspx" class="form-inline">
        <select name="OpID" class="form-control"><%=RenderOpOptions() %></select>
        <select name="StrategyId" class="form-control"><%=getStrategyId(Request["StrategyId"]) %></select>
        <select name="AuditingStatus" class="form-control">
            <option value="0" <%=AuditingStatus == 0 ? "selected" : "" %>>待审核</option>
            <option value="1" <%=AuditingStatus == 1 ? "selected" : "" %>>已通过</option>
            <option value="2" <%=AuditingStatus == 2 ? "selected" : "" %>>已拒绝</option>
        </select>
        <input type="text" class="form-control" name="Content" placeholder="内容" value="<%=HttpUtility.HtmlAttributeEncode(Content) %>" />
        <input type="text" class="form-control" name="StartTime" value="<%=StartTime.ToString("yyyy-MM-dd HH:mm:ss") %>" />
        <span>至</span>
        <input type="text" class="form-control" name="EndTime" value="<%=EndTime.ToString("yyyy-MM-dd HH:mm:ss") %>" />
        <button type="submit" class="btn btn-primary">查询</button>
    </form>
</asp:Content>
