<%@ Page Language="C#" Inherits="com.drarono.web.WebPage" %>
<%-- DraroNo Web 例：page.xml の forward "done" の行き先 --%>
<html>
<body>
	<p>送信しました。</p>
	<a href="<%= com.drarono.util.WebUtil.GetPathFullPath("input") %>">戻る</a>
</body>
</html>
