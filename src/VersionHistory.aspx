<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="VersionHistory.aspx.cs" Inherits="VersionHistory" MasterPageFile="~/Main.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="title" runat="Server">版本历史</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="head" runat="Server"></asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="content" runat="Server">
    <h4>版本历史</h4>
</asp:Content>
