/*
 * Tests two related business objects. The first covers cemeteries: adding, reading by condition
 * and by id, setting flags, raw updates and deletes. The second covers grave placements inside a
 * cemetery: adding, listing, moving by raw SET text and deleting. Each test writes under its own
 * province or cemetery id and checks that a second record is untouched. This shows each update and
 * delete hits only the row named by its condition.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BrabeNix.Bll;
using BrabeNix.Model;
using Xunit;

namespace BrabeNix.Tests
{
    /// <summary>墓园（job 11）与墓园中安放墓位（job 12）</summary>
    public class CemeteryTests : DbTest
    {
        [Fact]
        public void Cemeteries_AddReadFlagsDelete()
        {
            Cemetery bll = Cemetery_Bll.CreateNew;
            string msg;
            // Add reports 1 and sets the message to "添加成功!" on success.
            Assert.Equal(1, bll.Add(new Cemetery_Model { Numid = "CM11-A", Names = "福寿园", Province = 81101, City = 1, CreateId = 7, TempleId = 2, Ischeck = 0, Addtime = DateTime.Now }, out msg));
            Assert.Equal("添加成功!", msg);
            Assert.Equal(1, bll.Add(new Cemetery_Model { Numid = "CM11-B", Names = "长青园", Province = 81101, City = 1, CreateId = 7, Addtime = DateTime.Now }, out msg));
            // A null model is refused with -2, and an empty condition makes GetDataTable return
            // null instead of a table.
            Assert.Equal(-2, bll.Add(null, out msg));
            Assert.Null(bll.GetDataTable(""));

            DataTable dt = bll.GetDataTable(" province=81101 and Numid='CM11-A'");
            Assert.Single(dt.Rows);
            Cemetery_Model a = bll.GetModel(dt.Rows[0]);
            Assert.Equal("福寿园", a.Names);
            Assert.Equal(0, a.Isdel);
            // GetModel also accepts a DataRow, mapping an already fetched row without a second
            // query.
            int b = bll.GetModel(bll.GetDataTable("Numid='CM11-B'").Rows[0]).Id;

            Assert.Equal(1, bll.SetIntro(a.Id, 1));
            Assert.Equal(1, bll.SetCheck(a.Id, 1));
            Assert.Equal(1, bll.SetMusic(a.Id, 9));
            // filterUpdate takes a raw SET fragment and a raw WHERE fragment, here raising hot to
            // 5 on one row.
            bll.filterUpdate("hot=5", "id=" + a.Id);
            Cemetery_Model m = bll.GetModel(a.Id);
            // Expected values in order: IsCommend 1 from SetIntro, Ischeck 1, MusicId 9, Hot 5
            // from filterUpdate, and TempleId 2 kept from Add.
            Assert.Equal(new[] { 1, 1, 9, 5, 2 }, new[] { m.IsCommend, m.Ischeck, m.MusicId, m.Hot, m.TempleId });
            Cemetery_Model other = bll.GetModel(b);
            Assert.Equal(new[] { 0, 0, 0 }, new[] { other.IsCommend, other.Ischeck, other.Hot });

            // A whitespace-only condition is rejected with -2 before anything is deleted.
            Assert.Equal(-2, bll.delete(" "));
            Assert.Equal(1, bll.delete("id=" + a.Id));
            // A missing id gives a model with Id 0, not null.
            Assert.Equal(0, bll.GetModel(a.Id).Id);
            Assert.Equal("长青园", bll.GetModel(b).Names);
        }

        [Fact]
        public void Graves_PlaceReadMoveDelete()
        {
            Cemetery_AddNumId bll = Cemetery_AddNumId_Bll.CreateNew;
            const int cem = 81201;
            // Unlike the cemetery model, Addtime here is a string, so the current time is passed
            // through ToString.
            Assert.Equal(1, bll.Add(new Cemetery_AddNumId_Model { NumId = "G12-1", CemeteryNames = "福寿园", CemeteryId = cem, TempleId = 3, PositionX = 10, PositionY = 20, NetIP = "10.0.0.1", UserId = 5, Addtime = DateTime.Now.ToString() }));
            Assert.Equal(1, bll.Add(new Cemetery_AddNumId_Model { NumId = "G12-2", CemeteryNames = "福寿园", CemeteryId = cem, TempleId = 3, PositionX = 30, PositionY = 40, NetIP = "10.0.0.2", UserId = 6, Addtime = DateTime.Now.ToString() }));

            List<Cemetery_AddNumId_Model> list = bll.GetData("CemeteryId=" + cem);
            Assert.Equal(2, list.Count);
            Cemetery_AddNumId_Model g = list.Find(x => x.NumId == "G12-2");
            Assert.Equal(new[] { 30, 40, 6 }, new[] { g.PositionX, g.PositionY, g.UserId });
            Assert.Equal("10.0.0.2", bll.GetModel(g.Id).NetIP);
            // This GetModel returns null for a missing id, unlike Cemetery.GetModel, which returns
            // an empty model.
            Assert.Null(bll.GetModel(-1));

            // Update, like filterUpdate above, takes raw SET and WHERE text; grave G12-1 keeps
            // PositionX 10.
            Assert.Equal(1, bll.Update("positionX=35,positionY=45", "id=" + g.Id));
            Assert.Equal(45, bll.GetModel(g.Id).PositionY);
            Assert.Equal(10, bll.GetData("CemeteryId=" + cem + " and Numid='G12-1'")[0].PositionX);

            // An empty condition is refused here with -1, not the -2 the cemetery delete uses.
            Assert.Equal(-1, bll.delete(""));
            Assert.Equal(1, bll.delete("id=" + g.Id));
            Assert.Single(bll.GetData("CemeteryId=" + cem));
        }
    }
}
