<%@ WebService Language="C#" Class="Ixtalia.XRS.Service" %>
