<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GwStatisV3.aspx.cs" Inherits="GwStatisV3Page" MasterPageFile="~/Main.master" %>
<%@ Import Namespace="Model" %>
<asp:Content ID="Content1" ContentPlaceHolderID="title" runat="Server">统计查询</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="head" runat="Server"></asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="content" runat="Server">
    <form method="post" action="GwStatisV3.aspx">
        <div class="col-md-3">
            <div class="input-group m-b">
                <span class="input-group-addon">客户</span>
                <select name="clientid" class="form-control"><%=GenerateClientIDOptions() %></select>
            </div>
            <div class="input-group m-b">
                <span class="input-group-addon">接入点</span>
                <select name="apid" class="form-control"><%=GenerateAPIDOptions() %></select>
            </div>
            <div class="input-group m-b">
                <span class="input-group-addon">通道</span>
                <select name="opid" class="form-control"><%=GenerateOPIDOptions() %></select>
            </div>
            <div class="input-group m-b">
                <span class="input-group-addon">帐号</span>
                <select name="spid" class="form-control"><%=GenerateSpIDOptions() %></select>
            </div>
            <div class="m-b">
                <input type="checkbox" name="StatisOption" value="1" <%=(SelectedOptions & StatisOption.ByAP) == StatisOption.ByAP ? "checked" : "" %> />接入点
                <input type="checkbox" name="StatisOption" value="2" <%=(SelectedOptions & StatisOption.ByOP) == StatisOption.ByOP ? "checked" : "" %> />通道
                <input type="checkbox" name="StatisOption" value="8" <%=(SelectedOptions & StatisOption.ByClient) == StatisOption.ByClient ? "checked" : "" %> />客户
                <input type="checkbox" name="StatisOption" value="4" <%=(SelectedOptions & StatisOption.BySP) == StatisOption.BySP ? "checked" : "" %> />帐号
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
