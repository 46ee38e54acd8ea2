/*
 * Drives the ranking requests end to end over TCP against the server that the shared fixture
 * starts. The tests check paging, ordering and field contents for players, guilds, heroes and
 * cities. Each helper sends one request with Client.Send, reads the matching typed reply with
 * Client.ReceiveList, and flattens the list type into a List of its rows. Two tests also call the
 * server's singletons directly: one breaks the database to see a failed reload keep the served
 * results, and the other loads a view through DbAccess and maps a DataRow by hand.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MiscProtocolServer;
using MiscServer;
using MySqlConnector;
using Xunit;

// The ranking requests against the rows of data.sql, through the running server.
[Collection("server")]
public class RankingTests
{
    /// <summary>
    /// The protocol list types are enumerated only as non-generic IEnumerable, so Cast gives the
    /// test typed rows.
    /// </summary>
    static List<T> Rows<T>(IEnumerable list) => list.Cast<T>().ToList();

    // Sends one request and reads its reply's pages, page and rows.
    static (int pages, int page, List<TRow> rows) Ask<TList, TRow>(Client client, int requestId, System.Action<VirtualWorld.InStream> write, int callbackId, Client.ReadList<TList> read)
        where TList : IEnumerable
    {
        // Replies are read in the order they arrive, so each request's reply must be consumed
        // before the next request is sent.
        client.Send(requestId, write);
        var (pages, page, rows) = client.ReceiveList(callbackId, read);
        return (pages, page, Rows<TRow>(rows));
    }

    /// <summary>
    /// Each of these four helpers binds a request to the callback id and list reader of its reply
    /// type, so a reply of the wrong kind fails Receive's id check.
    /// </summary>
    static (int pages, int page, List<MiscProtocolServer.RankInfo> rows) Ranks(Client client, int requestId, System.Action<VirtualWorld.InStream> write) =>
        Ask<RankInfoList, MiscProtocolServer.RankInfo>(client, requestId, write, METHOD.CallbackID_RanksResult, RankInfoList.Read);

    static (int pages, int page, List<MiscProtocolServer.HeroRankInfo> rows) Heroes(Client client, int requestId, System.Action<VirtualWorld.InStream> write) =>
        Ask<HeroRankInfoList, MiscProtocolServer.HeroRankInfo>(client, requestId, write, METHOD.CallbackID_HeroRanksResult, HeroRankInfoList.Read);

    static (int pages, int page, List<MiscProtocolServer.CityRankInfo> rows) Cities(Client client, int requestId, System.Action<VirtualWorld.InStream> write) =>
        Ask<CityRankInfoList, MiscProtocolServer.CityRankInfo>(client, requestId, write, METHOD.CallbackID_CityRanksResult, CityRankInfoList.Read);

    static (int pages, int page, List<GuildRankInfo> rows) Guilds(Client client, int requestId, System.Action<VirtualWorld.InStream> write) =>
        Ask<GuildRankInfoList, GuildRankInfo>(client, requestId, write, METHOD.CallbackID_GuildRanksResult, GuildRankInfoList.Read);


    [Fact]
    public void PlayersByReputationWithTheirVipLevels()
    {
        using Client client = new Client();
        var (pages, page, rows) = Ranks(client, METHOD.RequestID_GetAllRank, s => s.WriteInt(1));
        // Twelve players at ten rows per page give two pages, and page 1 holds ten of them.
        Assert.Equal((2, 1, 10), (pages, page, rows.Count));
        // User 12 leads the ranking, so ranks do not follow UserID order.
        Assert.Equal(new[] { 12, 1, 2, 3, 4, 5, 6, 7, 8, 9 }, rows.Select(r => r.UserID));
        Assert.Equal(new MiscProtocolServer.RankInfo { Rank = 2, UserID = 1, Name = "Cao Cao", Faction = 1, Peerage = "公爵", PeerageID = 3, Title = "Chancellor",
            Reputation = "900", Cities = 2, Population = 13000, Guild = "Wei", GuildLevel = "3", Vip = 1 }, rows[1]);
        Assert.Equal(new[] { 0, 1, 3, 2, 0 }, rows.Take(5).Select(r => r.Vip));
        // A player with no guild comes back with an empty Guild string, as row 7 shows.
        Assert.Equal(("司马懿", "", "1"), (rows[0].Name, rows[7].Guild, rows[0].GuildLevel));

        // Both lookups by 11 expect page 2: page 1 ends with user 9, so user 11 and the 11th place
        // both fall on the second page.
        Assert.Equal(2, Ranks(client, METHOD.RequestID_GetSelfRank, s => s.WriteInt(11)).page);
        Assert.Equal(2, Ranks(client, METHOD.RequestID_GetRank, s => s.WriteInt(11)).page);
        var byName = Ranks(client, METHOD.RequestID_GetUserRank, s => s.WriteString("Player11"));
        // A lookup by name returns the whole page that contains the name, here the two-row last
        // page.
        Assert.Equal((2, 2), (byName.pages, byName.page));
        Assert.Equal(new[] { "Player10", "Player11" }, byName.rows.Select(r => r.Name));
    }

    [Fact]
    public void GuildsByTheirMembersReputation()
    {
        using Client client = new Client();
        var (pages, page, rows) = Guilds(client, METHOD.RequestID_GetGuildRankAll, s => s.WriteInt(1));
        // Three guilds fit on one page, ordered by reputation with Wu's 1800 first.
        Assert.Equal((1, 1), (pages, page));
        Assert.Equal(new[] { "Wu", "Wei", "Shu" }, rows.Select(r => r.Name));
        Assert.Equal(new GuildRankInfo { Rank = 1, Id = 3, Name = "Wu", Faction = 3, Chairman = "Sun Quan", Reputation = "1800", Member = 2, Level = 100, City = 2 }, rows[0]);
        // Reputation travels as a string, so it is parsed to compare it as a number.
        Assert.Equal((3, 989), (rows[2].Member, int.Parse(rows[2].Reputation)));

        // Asking for rank 3, or for Shu by name, still returns the whole single page of three
        // guilds.
        Assert.Equal(3, Guilds(client, METHOD.RequestID_GetGuildRankByRank, s => s.WriteInt(3)).rows.Count);
        Assert.Equal(3, Guilds(client, METHOD.RequestID_GetGuildRankByGuild, s => s.WriteString("Shu")).rows.Count);
    }

    [Fact]
    public void HeroesByEachAttribute()
    {
        using Client client = new Client();
        var level = Heroes(client, METHOD.RequestID_GetHeroRankLevel, s => s.WriteInt(1));
        // Fifteen hero rows at ten per page give two pages.
        Assert.Equal((2, 1), (level.pages, level.page));
        Assert.Equal(new MiscProtocolServer.HeroRankInfo { Rank = 1, ShowName = "Zhuge Liang", EmperorName = "Liu Bei", FavorName = "Wolong",
            ProfessionType = 2, Level = 60, Force = 30, Brains = 99, Interior = 98, GenGu = 70 }, level.rows[0]);
        Assert.Equal(new[] { "Zhuge Liang", "Zhou Yu", "Xu Chu", "Zhao Yun" }, level.rows.Take(4).Select(h => h.ShowName));
        Assert.Equal("无", level.rows[2].FavorName);

        // Page 2 of the force ranking holds the last five of the fifteen rows, and one ShowName
        // can appear on several of them.
        Assert.Equal(new[] { "Zhao Yun", "Zhao Yun", "Zhao Yun", "Zhou Yu", "Zhuge Liang" }, Heroes(client, METHOD.RequestID_GetHeroRankForce, s => s.WriteInt(2)).rows.Select(h => h.ShowName));
        // The brains and interior rankings each sort descending by their own column.
        Assert.Equal(new[] { 99, 95, 20 }, Heroes(client, METHOD.RequestID_GetHeroRankBrains, s => s.WriteInt(1)).rows.Take(3).Select(h => h.Brains));
        Assert.Equal(new[] { 98, 90, 30 }, Heroes(client, METHOD.RequestID_GetHeroRankInterior, s => s.WriteInt(1)).rows.Take(3).Select(h => h.Interior));

        var genGuByRank = Heroes(client, METHOD.RequestID_GetHeroRankGenGuByRank, s => s.WriteInt(12));
        // Rank 12 falls on page 2, whose first row is rank 11.
        Assert.Equal((2, 11), (genGuByRank.page, genGuByRank.rows[0].Rank));
        var interiorByName = Heroes(client, METHOD.RequestID_GetHeroRankInteriorByName, s => s.WriteString("Zhou Yu"));
        // Unlike the paged lookups, this by-name query is expected to return exactly one row.
        Assert.Equal(2, Assert.Single(interiorByName.rows).Rank);

        // The name is written before the page number; page 2 of 2 is expected to hold ranks 14 and
        // 15, with levels 2 and 1.
        var byNamePage = Heroes(client, METHOD.RequestID_GetHeroRankLevelByNamePage, s => { s.WriteString("Zhao Yun"); s.WriteInt(2); });
        Assert.Equal((2, 2), (byNamePage.pages, byNamePage.page));
        Assert.Equal(new[] { (14, 2), (15, 1) }, byNamePage.rows.Select(h => (h.Rank, h.Level)));
    }

    [Fact]
    public void CitiesByPopulation()
    {
        using Client client = new Client();
        var all = Cities(client, METHOD.RequestID_GetCityRank, s => s.WriteInt(1));
        Assert.Equal((1, 1), (all.pages, all.page));
        // All five cities fit on one page, ordered by population from Ye's 8000 down.
        Assert.Equal(new[] { "Ye", "Chengdu", "Jianye", "Xuchang", "洛阳" }, all.rows.Select(c => c.Name));
        Assert.Equal(new MiscProtocolServer.CityRankInfo { Rank = 1, Id = 4, Name = "Ye", Level = 3, Emperor = "Cao Cao", Guild = "Wei", Population = 8000 }, all.rows[0]);
        // By rank or by name, the whole page of five comes back.
        Assert.Equal(5, Cities(client, METHOD.RequestID_GetCityRankByRank, s => s.WriteInt(5)).rows.Count);
        Assert.Equal(5, Cities(client, METHOD.RequestID_GetCityRankByName, s => s.WriteString("洛阳")).rows.Count);
    }

    [Fact]
    public void PagesAreClampedAndAnUnknownNameGetsTheFirstPage()
    {
        using Client client = new Client();
        // Page 99 is clamped to the last page, 2, which has two rows; page 0 below is raised to 1.
        var past = Ranks(client, METHOD.RequestID_GetAllRank, s => s.WriteInt(99));
        Assert.Equal((2, 2, 2), (past.pages, past.page, past.rows.Count));
        Assert.Equal(1, Ranks(client, METHOD.RequestID_GetAllRank, s => s.WriteInt(0)).page);
        // An unknown name falls back to page 1, led by user 12.
        var unknown = Ranks(client, METHOD.RequestID_GetUserRank, s => s.WriteString("nobody"));
        Assert.Equal((1, 12), (unknown.page, unknown.rows[0].UserID));

        int page = 3, pages;
        // An empty list yields no rows but still counts as one page, and the requested page 3 is
        // set back to 1.
        Assert.Empty(Misc.Instance.GetPage(ref page, 10, new List<int>(), out pages));
        Assert.Equal((1, 1), (page, pages));
    }

    [Fact]
    public void AFailingLoadIsLoggedAndKeepsTheOldCache()
    {
        using MySqlConnection db = new MySqlConnection("Server=localhost;Database=misc_test;User ID=misc;Password=misc");
        db.Open();
        // Renaming hero and dropping the population procedure makes two of the loads fail.
        new MySqlCommand("RENAME TABLE hero TO hero_gone; DROP PROCEDURE xsp_CitySortByPopulation", db).ExecuteNonQuery();
        try
        {
            Misc.Instance.LoadAllRank();
            // WaitForLog polls for up to about 30 seconds, so this check holds even if the failure
            // is logged after LoadAllRank returns.
            ServerFixture.WaitForLog("LoadAllRank Fail : Oper = 9", 1);
        }
        finally
        {
            // This runs in finally so the later tests in the shared server collection see the
            // schema restored; ties in population are broken by CityID.
            new MySqlCommand("RENAME TABLE hero_gone TO hero; CREATE PROCEDURE xsp_CitySortByPopulation() " +
                "SELECT CAST(ROW_NUMBER() OVER (ORDER BY Population DESC, CityID) AS SIGNED) AS `Rank`, v_city.* FROM v_city ORDER BY `Rank`", db).ExecuteNonQuery();
        }
        // Checked without waiting, so this relies on Oper = 3 having been logged no later than
        // Oper = 9.
        Assert.Contains("LoadAllRank Fail : Oper = 3", System.IO.File.ReadAllText(ServerFixture.LogFile));
        using Client client = new Client();
        // The level ranking still shows its old first row, so the failed load left the hero cache
        // as it was.
        Assert.Equal("Zhuge Liang", Heroes(client, METHOD.RequestID_GetHeroRankLevel, s => s.WriteInt(1)).rows[0].ShowName);
        // the level load that did succeed leaves the population ranking alone
        Assert.Equal("Ye", Cities(client, METHOD.RequestID_GetCityRank, s => s.WriteInt(1)).rows[0].Name);
    }

    [Fact]
    public void DbAccessLoadTableMapsRowsAndRefusesAnInvalidName()
    {
        // Opens DbAccess's own connection to the test database; the finally block disconnects it
        // even when an assertion fails.
        DbAccess.Instance.ConnectDatabase("localhost", "3306", "misc_test", "misc", "misc");
        try
        {
            List<MiscServer.RankInfo> rows = DbAccess.Instance.LoadTable<MiscServer.RankInfo>("v_user_rank");
            MiscServer.RankInfo caoCao = rows.Single(r => r.UserID == 1);
            // In this server-side row, Rank is a long, Population a decimal and GuildLevel the
            // number 3, whereas the protocol RankInfo carries GuildLevel as the string "3".
            Assert.Equal((12, 2L, "公爵", 13000m, 3), (rows.Count, caoCao.Rank, caoCao.Peerage, caoCao.Population, caoCao.GuildLevel));
            // A table name carrying extra SQL is refused with null rather than run.
            Assert.Null(DbAccess.Instance.LoadTable<MiscServer.RankInfo>("v_user_rank; DROP TABLE city"));

            System.Data.DataTable config = new System.Data.DataTable();
            foreach (string column in new[] { "level", "population", "reputation", "populationlimitation", "skilllimitation", "maxquests", "herolevel", "chairman", "vicechairman", "official", "leader", "member" })
                config.Columns.Add(column, typeof(int));
            // The twelve int columns get the values 1 to 12 in order, so the eleventh column,
            // leader, must reach Leader as 11 and member must reach Member as 12, even though the
            // column names are lower case.
            GuildConfig guildConfig = DataMapping.RowMapping<GuildConfig>(config.Rows.Add(Enumerable.Range(1, 12).Cast<object>().ToArray()));
            Assert.Equal((11, 12), (guildConfig.Leader, guildConfig.Member));
        }
        finally
        {
            DbAccess.Instance.DisconnectDatabase();
        }
    }
}
