<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GwAp.aspx.cs" Inherits="_GwAp" MasterPageFile="~/Main.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="title" runat="Server">接入点管理</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="head" runat="Server"></asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="content" runat="Server">
    <table class="table table-striped table-hover table-bordered">
        <thead>
            <tr>
                <th>ID</th>
                <th>名称</th>
                <th>端口</th>
                <th>接入码</th>
                <th>告警规则</th>
                <th>编辑</th>
            </tr>
        </thead>
        <tbody>
            <%=ViewState["list"] %>
        </tbody>
    </table>
</asp:Content>
