<%@ WebHandler Language="C#" Class="GwBaseHandler" %>
