/*
 * Exercises the points-related business classes against the shared test database: offering records
 * and their per-offering charges, point logs that debit members or agents, once-per-day integral
 * awards, top-up cards, numbers for sale and alms records. Each test appends a random tag to names
 * or text, so filters on that tag see only the rows that test inserted. The helpers insert users
 * with raw SQL and read balances back through DbHelper.GetOneFile, so the assertions check stored
 * columns rather than what the business objects report.
 */
using System;
using System.Data;
using BrabeNix.Bll;
using BrabeNix.Model;
using BrabeNix.SQLServerDAL;
using Xunit;

namespace BrabeNix.Tests
{
    /// <summary>祭奠、点数、积分、充值卡、靓号、功德（jobs 20-25）</summary>
    public class PointsTests : DbTest
    {
        /// <summary>
        /// Takes the first 10 hex characters of a fresh GUID, which gives each test a suffix that
        /// keeps user names and text unique.
        /// </summary>
        static string Tag() { return Guid.NewGuid().ToString("N").Substring(0, 10); }

        /// <summary>
        /// Runs a scalar query and returns the first value as object; callers convert it to the
        /// type they need.
        /// </summary>
        static object One(string sql) { return new DbHelper().GetOneFile(sql); }

        /// <summary>
        /// Inserts a user with the given starting balance and then finds its id by name, so the
        /// name must be unique; the tag makes it so.
        /// </summary>
        static int NewUser(string name, int points)
        {
            TestDb.Exec("insert into Users(UserName,Pwd,userpoint) values('" + name + "','p'," + points + ")");
            return Convert.ToInt32(One("select Userid from Users where UserName='" + name + "'"));
        }

        /// <summary>
        /// Reads the balance as decimal so that assertions compare against literals such as 8m.
        /// </summary>
        static decimal Points(int userId) { return Convert.ToDecimal(One("select userpoint from Users where Userid=" + userId)); }

        [Fact]
        public void Offerings_LogListPageCountAndCharge()
        {
            string t = Tag();
            // The modulo keeps the hash within ±999999, Abs makes it non-negative, and +1000
            // offsets it; for example, a hash of -1234567 gives -234567, then 234567, then 235567.
            // Both offerings share this TypeId, so every filter below matches just this pair.
            int typeId = Math.Abs(t.GetHashCode() % 1000000) + 1000;
            int rich = NewUser("rich" + t, 10), poor = NewUser("poor" + t, 1);
            SacrificeList s = SacrificeList_Bll.CreateNew;
            // A null model returns -1 instead of throwing.
            Assert.Equal(-1, s.Add(null));
            Assert.Equal(1, s.Add(new SacrificeList_Model { UserName = "rich" + t, UserId = rich, TrueName = "张三", Content = "上香" + t, NetIp = "10.0.0.1", ChannelId = "0", TypeId = typeId, Classid = 3 }));
            Assert.Equal(1, s.Add(new SacrificeList_Model { UserName = "poor" + t, UserId = poor, TrueName = "李四", Content = "献花" + t, NetIp = "10.0.0.2", ChannelId = "0", TypeId = typeId, Classid = 4 }));

            DataTable all = s.GetDataTable("TypeId=" + typeId);
            Assert.Equal(2, all.Rows.Count);
            // GetReDataRecord counts the rows matching the where clause and agrees with the
            // unpaged table.
            Assert.Equal(2, s.GetReDataRecord("TypeId=" + typeId));
            // With one row per page, page 1 holds the later offering and page 2 the earlier one,
            // so the paged query returns the newest rows first.
            DataTable page1 = s.GetDataTable(1, 1, "TypeId=" + typeId), page2 = s.GetDataTable(1, 2, "TypeId=" + typeId);
            Assert.Equal("献花" + t, s.GetModel(page1.Rows[0]).Content);
            Assert.Equal("上香" + t, s.GetModel(page2.Rows[0]).Content);
            // GetModel is overloaded to take a DataRow or an id; this round trip checks that the
            // id lookup returns the stored fields.
            SacrificeList_Model m = s.GetModel(s.GetModel(page2.Rows[0]).Id);
            Assert.Equal(rich, m.UserId);
            Assert.Equal(3, m.Classid);
            Assert.Equal("10.0.0.1", m.NetIp);

            // 上香 2 点（siteconfig.config），余额够则扣点并记账，不够则拒绝，其它 classid 免费
            Assert.True(s.SaCrificePoint(3, "为张三", rich) > 0);
            // The rich user started with 10 points, and the classid 3 charge of 2 leaves 8.
            Assert.Equal(8m, Points(rich));
            // The log Readme is the caller's text followed by the offering name and the charge, so
            // exactly one row must match "为张三上香扣出点数2点" with point 2.
            Assert.Equal(1, Convert.ToInt32(One("select count(id) from point_log where UserId=" + rich + " and Readme='为张三上香扣出点数2点' and point=2")));
            // A balance of 1 cannot cover classid 4, so the call returns 0. Classid 1 is free and
            // returns 1, and the balance check that follows shows that neither call took any
            // points.
            Assert.Equal(0, s.SaCrificePoint(4, "为李四", poor));
            Assert.Equal(1, s.SaCrificePoint(1, "为李四", poor));
            Assert.Equal(1m, Points(poor));
        }

        [Fact]
        public void PointLog_ChargesMemberOrAgent_AndDrePoint()
        {
            string t = Tag();
            int u1 = NewUser("pl1" + t, 20), u2 = NewUser("pl2" + t, 20);
            // Two agents are created, each with 30 in Disu; only the first is charged, and the
            // second shows that the charge touches only the targeted row.
            TestDb.Exec("insert into Agent(AgentUserName,Disu) values('ag1" + t + "',30)");
            TestDb.Exec("insert into Agent(AgentUserName,Disu) values('ag2" + t + "',30)");
            int a1 = Convert.ToInt32(One("select Id from Agent where AgentUserName='ag1" + t + "'"));

            Assert.Equal(-1, Point_Log_Bll.CreateNew.Add(null));
            // UserType 0 charges Users.userpoint, taking 20 down to 15 for u1.
            Assert.True(Point_Log_Bll.CreateNew.Add(new Point_Log_Model { UserId = u1, UserType = 0, Point = 5, NetIp = "1.1.1.1", Readme = "会员" + t, Addtime = DateTime.Now }) > 0);
            // UserType 1 treats UserId as an agent id and charges Agent.Disu instead, taking 30
            // down to 23.
            Assert.True(Point_Log_Bll.CreateNew.Add(new Point_Log_Model { UserId = a1, UserType = 1, Point = 7, NetIp = "1.1.1.1", Readme = "代理" + t, Addtime = DateTime.Now }) > 0);
            Assert.Equal(15m, Points(u1));
            Assert.Equal(20m, Points(u2));
            Assert.Equal(23, Convert.ToInt32(One("select Disu from Agent where Id=" + a1)));
            Assert.Equal(30, Convert.ToInt32(One("select Disu from Agent where AgentUserName='ag2" + t + "'")));
            // Both charges are also written to point_log, one row each.
            Assert.Equal(2, Convert.ToInt32(One("select count(id) from point_log where Readme like '%" + t + "'")));
            Assert.Equal(1, Convert.ToInt32(One("select UserType from point_log where Readme='代理" + t + "' and UserId=" + a1)));

            // DrePoint 扣除 |point|
            Users_Bll.CreatNew.DrePoint(-3, u2);
            // DrePoint(-3) takes 3 from u2 (20 to 17) and leaves u1 unchanged.
            Assert.Equal(17m, Points(u2));
            Assert.Equal(15m, Points(u1));
        }

        [Fact]
        public void Integral_AwardsOncePerDayForSameReadme()
        {
            string t = Tag();
            int u1 = NewUser("in1" + t, 0), u2 = NewUser("in2" + t, 0);
            // Reads the integral column, which Integral.Add raises, separately from userpoint.
            Func<int, decimal> score = id => Convert.ToDecimal(One("select integral from Users where Userid=" + id));
            Assert.Equal(-1, Integral.CreateNew.Add(null));
            Assert.True(Integral.CreateNew.Add(new Integral_Model { UserId = u1, Num = 5, Types = "login", Readme = "登录" + t }) > 0);
            // The same user with the same Readme on the same day is refused with a non-positive
            // result, and no points are added.
            Assert.True(Integral.CreateNew.Add(new Integral_Model { UserId = u1, Num = 5, Types = "login", Readme = "登录" + t }) <= 0);
            // A different Readme for the same user counts as a new award.
            Assert.True(Integral.CreateNew.Add(new Integral_Model { UserId = u1, Num = 2, Types = "msg", Readme = "留言" + t }) > 0);
            // The same Readme for another user is also awarded, so the once-per-day check is per
            // user.
            Assert.True(Integral.CreateNew.Add(new Integral_Model { UserId = u2, Num = 5, Types = "login", Readme = "登录" + t }) > 0);
            // u1 gets 5 + 2 = 7; the refused duplicate adds nothing.
            Assert.Equal(7m, score(u1));
            Assert.Equal(5m, score(u2));
            // Only the three accepted awards leave log rows.
            Assert.Equal(3, Convert.ToInt32(One("select count(id) from Integral_Log where Readme like '%" + t + "'")));
        }

        [Fact]
        public void PointCards_AddGetDelete()
        {
            string t = Tag();
            AddPoint ap = AddPoint_BLL.CreateNew;
            Assert.Equal(-1, ap.Add(null));
            Assert.Equal(1, ap.Add(new AddPoint_Model { CardNum = "A" + t, CardPwd = "pa", MemberPrice = 12.5m, AgentPrice = 10m, Point = 100, State = 0 }));
            Assert.Equal(1, ap.Add(new AddPoint_Model { CardNum = "B" + t, CardPwd = "pb", MemberPrice = 50m, AgentPrice = 45.5m, Point = 500, State = 1, UseType = 1, UseId = 9 }));
            // The card ids are found by the tagged card number, because Add returns 1 rather than
            // the new id.
            int a = Convert.ToInt32(One("select id from AddPoint where CardNum='A" + t + "'"));
            int b = Convert.ToInt32(One("select id from AddPoint where CardNum='B" + t + "'"));

            AddPoint_Model m = ap.GetModel(a);
            Assert.Equal("pa", m.CardPwd);
            Assert.Equal(12.5m, m.MemberPrice);
            Assert.Equal(100, m.Point);
            // EnumStr maps state 0 to 未使用, 1 to 已使用, and any other value to an empty string.
            Assert.Equal("未使用", AddPoint.EnumStr(m.State));
            m = ap.GetModel(b);
            Assert.Equal(45.5m, m.AgentPrice);
            Assert.Equal(9, m.UseId);
            Assert.Equal("已使用", AddPoint.EnumStr(m.State));
            Assert.Equal("", AddPoint.EnumStr(2));

            // Del removes only card a. GetModel for a missing id returns a model with Id 0, not
            // null, while card b is still found.
            Assert.Equal(1, ap.Del(a));
            Assert.Equal(0, ap.GetModel(a).Id);
            Assert.Equal(b, ap.GetModel(b).Id);
        }

        [Fact]
        public void SaleNumbers_AddListAndDuplicateCheck()
        {
            string t = Tag();
            SaleNumber sn = new SaleNumber();
            // The lowercase add returns -1 for a null model.
            Assert.Equal(-1, sn.add(null));
            Assert.Equal(1, sn.add(new SaleNumber_Model { Number = "8" + t, SaleType = 1, MemberPrice = 88m, AgentPrice = 66m, ReCommend = 1 }));
            Assert.Equal(1, sn.add(new SaleNumber_Model { Number = "6" + t, SaleType = 2, MemberPrice = 16m, AgentPrice = 12m, ReCommend = 0, UserId = 3 }));

            // NumberIsTrue returns 1 only when the number exists with the same SaleType; the same
            // number under type 2 gives 0.
            Assert.Equal(1, sn.NumberIsTrue(new SaleNumber_Model { Number = "8" + t, SaleType = 1 }));
            Assert.Equal(0, sn.NumberIsTrue(new SaleNumber_Model { Number = "8" + t, SaleType = 2 }));

            // The argument starts with " and", so it is appended to a where clause built inside
            // GetDataTable, and the trailing order by fixes row order.
            DataTable dt = sn.GetDataTable(" and Number like '%" + t + "' order by id");
            Assert.Equal(2, dt.Rows.Count);
            SaleNumber_Model first = sn.GetModel(dt.Rows[0]);
            Assert.Equal("8" + t, first.Number);
            Assert.Equal(88m, first.MemberPrice);
            // IsCommend takes the flag as a string and maps "1" to 推荐 and "0" to 正常.
            Assert.Equal("推荐", sn.IsCommend(first.ReCommend.ToString()));
            SaleNumber_Model second = sn.GetModel(sn.GetModel(dt.Rows[1]).Id);
            Assert.Equal(2, second.SaleType);
            Assert.Equal(12m, second.AgentPrice);
            Assert.Equal("正常", sn.IsCommend(second.ReCommend.ToString()));

            // GetNetMuIdDataTable also takes an " and" tail; SaleType 2 matches only the second
            // number, whose UserId 3 comes back.
            DataTable nm = sn.GetNetMuIdDataTable(" and SaleType=2 and Number like '%" + t + "'");
            Assert.Single(nm.Rows);
            Assert.Equal(3, sn.GetModel(nm.Rows[0]).UserId);
        }

        [Fact]
        public void Alms_AddListPayDelete()
        {
            string t = Tag();
            Alms_BLL al = AlmsBll.CreateNew;
            // Add returns 1 per inserted alms record; the second record carries no NetIP.
            Assert.Equal(1, al.Add(new Alms_Model { TrueName = "王五", Email = "w@x.cn", UserId = 1, NetIP = "9.9.9.9", ChannelId = "1", TypeId = 7, Readme = "功德" + t, Almsmoney = 100.5, AmsType = 1, State = 0 }));
            Assert.Equal(1, al.Add(new Alms_Model { TrueName = "赵六", Email = "z@x.cn", UserId = 2, ChannelId = "1", TypeId = 7, Readme = "功德" + t, Almsmoney = 20, AmsType = 2, State = 0 }));

            DataTable dt = al.GetDataTable("Readme='功德" + t + "' order by ID");
            Assert.Equal(2, dt.Rows.Count);
            Alms_Model a = al.GetModel(dt.Rows[0]), b = al.GetModel(dt.Rows[1]);
            Assert.Equal("王五", a.TrueName);
            Assert.Equal(100.5, a.Almsmoney);
            Assert.Equal("127.0.0.1", a.NetIP);
            Assert.Equal(2, b.AmsType);

            // setPay writes the given State to the rows matching the where clause; only record a
            // changes, and b stays 0.
            Assert.Equal(1, al.setPay(1, "ID=" + a.Id));
            Assert.Equal(1, al.GetModel(al.GetDataTable("ID=" + a.Id).Rows[0]).State);
            Assert.Equal(0, al.GetModel(al.GetDataTable("ID=" + b.Id).Rows[0]).State);

            // Delete also takes a where clause, and only b goes, leaving one tagged row.
            Assert.Equal(1, al.Delete("ID=" + b.Id));
            Assert.Single(al.GetDataTable("Readme='功德" + t + "'").Rows);
        }
    }
}
