<%@ Application Inherits="SolbeRa.Global" Language="C#" %>
