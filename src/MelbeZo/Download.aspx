<%@ Page Language="C#" AutoEventWireup="false" Inherits="MelbeZo.Download" %>
