<%@ Control Language="C#" AutoEventWireup="true" Inherits="control_dropTree" %>
<select id="d_<%= this.UniqueID %>" name="d_<%= this.UniqueID %>"><%= bind() %></select>
