<%@ Page Language="C#" AutoEventWireup="false" Inherits="MelbeZo.Form" %>
