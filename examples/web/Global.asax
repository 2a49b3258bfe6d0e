<%@ Application Language="C#" %>
<%-- DraroNo Web 例：起動時に setup/drarono.xml で com.drarono を初期化する --%>
<script runat="server">
	void Application_Start(object sender, EventArgs e)
	{
		// 失敗は状態（Failure）に残り、WebPage が各ページで StartUpException の文を返す
		try { com.drarono.server.Application.startInit(Server.MapPath("~/setup/drarono.xml")); }
		catch (Exception) { }
	}
</script>
