<%@ Control Language="C#" AutoEventWireup="true" Inherits="control_ValidateCode" %>
<img src="/control/ValidateImage.ashx" alt="验证码" title="看不清? 换一张" style="cursor:pointer;vertical-align:middle" onclick="this.src='/control/ValidateImage.ashx?'+new Date().getTime()" />
