<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GwStatisRefund.aspx.cs" Inherits="_GwStatisRefund" MasterPageFile="~/Main.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="title" runat="Server">退费统计</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="head" runat="Server"></asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="content" runat="Server">
    <form method="post" action="GwStatisRefund.aspx">
        <div class="col-md-3">
            <div class="input-group m-b">
                <span class="input-group-addon">帐号</span>
                <select name="spid" class="form-control"><%=GenerateSpIDOptions() %></select>
            </div>
            <div class="input-daterange input-group m-b">
                <input type="text" class="form-control" name="StartTime" value="<%=StartTime.ToString("yyyy-MM-dd") %>" />
                <span class="input-group-addon">至</span>
                <input type="text" class="form-control" name="EndTime" value="<%=EndTime.ToString("yyyy-MM-dd") %>" />
            </div>
            <button type="submit" class="btn btn-primary">查询</button>
        </div>
    </form>
</asp:Content>
