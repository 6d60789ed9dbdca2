<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AlarmLog.aspx.cs" Inherits="AlarmLog" MasterPageFile="~/Main.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="title" runat="Server">告警日志</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="head" runat="Server"></asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="content" runat="Server">
    <h4>告警日志</h4>
</asp:Content>
