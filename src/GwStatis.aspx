<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GwStatis.aspx.cs" Inherits="GwStatis" MasterPageFile="~/Main.master" %>
<%@ Import Namespace="Model" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="Server">
<script>
    $(function () {
        $(".input-daterange").datepicker({ keyboardNavigation: !1, forceParse: !1, autoclose: !0 });
    });
</script>
</asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="content" runat="Server">
    <form id="StatisForm" name="StatisForm" method="post" action="GwStatis.aspx" runat="server">
    <div class="row">
        <div class="col-md-3">
            <div class="input-group m-b">
                <span class="input-group-addon">客户</span>
                <select name="clientid" id="clientid" class="form-control">
                    <%=GenerateClientIDOptions() %>
                </select>
            </div>
            <div class="input-group m-b">
                <span class="input-group-addon">接入点</span>
                <select name="apid" id="apid" class="form-control">
                    <%=GenerateAPIDOptions() %>
                </select>
            </div>
            <div class="input-group m-b">
                <span class="input-group-addon">通道</span>
                <select name="opid" id="opid" class="form-control">
                    <%=GenerateOPIDOptions() %>
                </select>
            </div>
            <div class="input-group m-b">
                <span class="input-group-addon">帐号</span>
                <select name="spid" id="spid" class="form-control">
                    <%=GenerateSpIDOptions() %>
                </select>
            </div>
            <div class="input-group m-b">
                <span class="input-group-addon">报表类型</span>
                <select name="StatisType" id="StatisType" class="form-control">
                    <option value='YYYY"年"MM"月"DD"日"' <%=StatisType == "YYYY\"年\"MM\"月\"DD\"日\"" ? "selected" : "" %>>
                        日报表</option>
                    <option value='YYYY"年"MM"月"' <%=StatisType == "YYYY\"年\"MM\"月\"" ? "selected" : "" %>>
                        月报表</option>
                    <option value='YYYY"年第"WW"周"' <%=StatisType == "YYYY\"年第\"WW\"周\"" ? "selected" : "" %>>
                        周报表</option>
                </select>
            </div>
            <div class="m-b">
                <input type="checkbox" class="statusoption icheck-me" data-color="blue" data-skin="minimal"
                    name="StatisOption" value="1" <%=(SelectedOptions & StatisOption.ByAP) == StatisOption.ByAP ? "checked" : "" %> />接入点
                <input type="checkbox" class="statusoption icheck-me" data-color="blue" data-skin="minimal"
                    name="StatisOption" value="2" <%=(SelectedOptions & StatisOption.ByOP) == StatisOption.ByOP ? "checked" : "" %> />
                通道
                <input type="checkbox" class="statusoption icheck-me" data-color="blue" data-skin="minimal"
                    name="StatisOption" value="8" <%=(SelectedOptions & StatisOption.ByClient) == StatisOption.ByClient ? "checked" : "" %> />
                客户
                <input type="checkbox" class="statusoption icheck-me" data-color="blue" data-skin="minimal"
                    name="StatisOption" value="4" <%=(SelectedOptions & StatisOption.BySP) == StatisOption.BySP ? "checked" : "" %> />
                帐号
            </div>
            <div class="input-daterange input-group m-b">
                <input type="text" class="form-control" name="begintime" value="<%=BeginTime.ToString("yyyy-MM-dd") %>" />
                <span class="input-group-addon">至</span>
                <input type="text" class="form-control" name="endtime" value="<%=EndTime.ToString("yyyy-MM-dd") %>" />
            </div>
            <button type="submit" class="btn btn-primary">查询</button>
        </div>
    </div>
    <div class="table-responsive">
        <table class="table table-striped table-hover table-bordered">
            <%=ViewState["list"] %>
        </table>
    </div>
    </form>
</asp:Content>
