<%@ Application Language="C#" %>
<script runat="server">
    // Mono answers 500 for an HttpException thrown by a page (the pages' "Page not found"):
    // answer with the exception's own status code, as ASP.NET does.
    void Application_Error(object sender, EventArgs e)
    {
        HttpException error = Server.GetLastError().GetBaseException() as HttpException;
        if (error != null && error.GetHttpCode() != 500)
        {
            Server.ClearError();
            Response.Clear();
            Response.StatusCode = error.GetHttpCode();
            Response.Write(HttpUtility.HtmlEncode(error.Message));
        }
    }
</script>
