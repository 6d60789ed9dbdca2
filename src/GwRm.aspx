<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GwRm.aspx.cs" Inherits="_GwRm" MasterPageFile="~/Main.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="title" runat="Server">上行短信</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="head" runat="Server"></asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="content" runat="Server">
    <form method="get" action="GwRm.aspx" class="form-inline">
        <input type="text" class="form-control" name="QueryDate" value="<%=HttpUtility.HtmlAttributeEncode(SelectedDate) %>" />
        <input type="text" class="form-control" name="BeginTime" value="<%=HttpUtility.HtmlAttributeEncode(SelectedBeginTime) %>" />
        <span>至</span>
        <input type="text" class="form-control" name="EndTime" value="<%=HttpUtility.HtmlAttributeEncode(SelectedEndTime) %>" />
        <button type="submit" class="btn btn-primary">查询</button>
    </form>
</asp:Content>
