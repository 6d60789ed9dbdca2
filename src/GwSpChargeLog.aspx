<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GwSpChargeLog.aspx.cs" Inherits="_GwSpChargeLog" MasterPageFile="~/Main.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="title" runat="Server">计费日志</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="head" runat="Server"></asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="content" runat="Server">
    <form method="get" action="GwSpChargeLog.aspx" class="form-inline">
        <div class="input-daterange input-group">
            <input type="text" class="form-control" name="sDate" value="<%=HttpUtility.HtmlAttributeEncode(sDate) %>" />
            <span class="input-group-addon">至</span>
            <input type="text" class="form-control" name="eDate" value="<%=HttpUtility.HtmlAttributeEncode(eDate) %>" />
        </div>
        <button type="submit" class="btn btn-primary">查询</button>
    </form>
</asp:Content>
