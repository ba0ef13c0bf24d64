<%@ Page Language="C#" Inherits="BrabeNix.Bll.UI_Page" %>
<% int city, pro; BrabeNix.Bll.DnsRequest.UrlRequestAgentName(out city, out pro); %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>网上纪念馆</title></head>
<body>
<div id="login"><%= UI_IndexLeftLogin() %></div>
<div id="loading"><%= Base_LoadingCreateDiv() %></div>
<div id="announce"><%= Announcestr(5) %></div>
<div id="vote"><%= IndexVoteBind(1) %></div>
<div id="flash"><%= IndexTabFlash() %></div>
<div id="onlineSq"><%= onlineSq(4, pro, city) %></div>
<div id="memorials"><%= IndexMemorialList(10, city, pro) %></div>
<div id="newMemorials"><%= IndexCreateNewsMemorial(8, city, pro) %></div>
<div id="publicMemorials"><%= PublicCreateNewsMemorial(6, city, pro) %></div>
<div id="clanTop"><%= IndexClanOnTop(6, city, pro) %></div>
<div id="clans"><%= IndexClanList(10, city, pro) %></div>
<div id="graves"><%= IndexGravestoneList(10, city, pro) %></div>
<div id="cemeteries"><%= IndexCemeteryList(10, city, pro) %></div>
</body>
</html>
