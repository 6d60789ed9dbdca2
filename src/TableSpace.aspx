<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TableSpace.aspx.cs" Inherits="TableSpace" MasterPageFile="~/Main.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="title" runat="Server">表空间</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="head" runat="Server"></asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="content" runat="Server">
    <h4>表空间使用情况</h4>
    <table class="table table-striped table-bordered" id="tablespace">
        <%=RenderTableSpaceTable() %>
    </table>
</asp:Content>
