<%@ Application Inherits="MelbeZo.Global" %>
