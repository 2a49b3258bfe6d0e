<%@ Page Language="C#" Inherits="com.drarono.web.WebPage" %>
<%-- DraroNo Web 例：WebPage を継承し、com.drarono のコントロールを並べた入力ページ --%>
<script runat="server">
	protected override void Page_Load1()
	{
		PgID_NM = "Default";
		hits.CounterFile = Server.MapPath("~/counter.txt");
	}

	void btnSend_Click(object sender, EventArgs e)
	{
		if (!isFirstSubmit)
		{
			ClientScript.RegisterStartupScript(GetType(), "alert", com.drarono.util.JSUtil.openAlert("二重送信です。"));
			return;
		}
		if (checkInput()) sendRedirect("done");
	}

	void btnError_Click(object sender, EventArgs e)
	{
		throw new ApplicationException("例のエラー");
	}
</script>
<html>
<body>
<form id="form1" runat="server">
	名前 <dn:LZTextBox ID="txtName" runat="server" Alignment="Right"></dn:LZTextBox><br>
	番号 <dn:NumberTextBox ID="txtNo" runat="server" minLength="3" maxLength="5" FillZero="FillFront" ErrorMessage="番号は3～5桁の数字です"></dn:NumberTextBox><br>
	記号 <dn:LimitTextBox ID="txtCode" runat="server" CharsetGroup="A-Z" maxLength="4" ErrorMessage="記号は英大文字4文字までです"></dn:LimitTextBox><br>
	パスワード <asp:TextBox ID="txtPassword" runat="server" TextMode="Password"></asp:TextBox><br>
	<asp:Button ID="btnSend" runat="server" Text="送信" OnClick="btnSend_Click"></asp:Button>
	<asp:Button ID="btnError" runat="server" Text="エラー" OnClick="btnError_Click" CausesValidation="false"></asp:Button>
	<input type="button" value="ヘルプ" onclick="dlgHelp_Open()">
	<dn:DialogWindow ID="dlgHelp" runat="server" TargetUrl="~/Done.aspx" WindowWidth="300" WindowHeight="200"></dn:DialogWindow>
	<dn:ControlFocus ID="focus" runat="server" ControlId="txtName"></dn:ControlFocus>
	<%-- persistCycle は分：1 分ごとに counter.txt へ書く --%>
	<p>訪問 <dn:HitsCount ID="hits" runat="server" CounterMode="ByFile" persistCycle="1"></dn:HitsCount></p>
</form>
</body>
</html>
