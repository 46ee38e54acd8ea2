/*
 * Keeps in-memory ranking lists for players, guilds, heroes and cities, plus a per-user VIP effect
 * table, and answers ranking requests from them one page at a time. LoadAllRank queues ten
 * database reads. Each result reaches OnLoadAllRankFinish, which uses the operation code carried
 * in the item to choose which cache to rebuild. LoadAllRank then schedules itself again at the
 * next aligned hour. Request handlers only read the cached lists: each picks a page directly, from
 * a rank number or from a name lookup, slices it with the generic GetPage, converts each entry to
 * its protocol type and sends one result message to the requesting session. Until the first loads
 * finish, every list is empty and the handlers answer with page 1 of 1 and no entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Data;
using ServerUtility;
using MiscProtocolServer;
using MiscProtocolServer.MiscRequest;
using MiscProtocolServer.MiscCallback;
using MiscCallback = MiscProtocolServer.MiscCallback;

namespace MiscServer
{
    /// <summary>
    /// There is one shared instance through Singleton&lt;Misc&gt;, and it implements
    /// IReceiveRequest for incoming requests. All caches are fields of this instance. Each handler
    /// reads the field at the moment it runs, so it works on whichever list object the most recent
    /// completed load installed.
    /// </summary>
    public class Misc : Singleton<Misc>, IReceiveRequest
    {
        /// <summary>
        /// Number of entries per page for every ranking reply. Both page helpers divide by it, so
        /// it must stay above zero. With 10, ranks 1-10 fall on page 1 and ranks 11-20 on page 2.
        /// </summary>
        private const int RankPageSize = 10;
        /// <summary>
        /// Player ranking cache, replaced by load code 1. Entries keep the row order the query
        /// returned. The self, rank and name lookups treat list position plus one as the rank
        /// number.
        /// </summary>
        private List<RankInfo> userRank = new List<RankInfo>();
        /// <summary>
        /// Guild ranking cache, replaced by load code 2. GetGuildRankList hands out this list
        /// object itself rather than a copy.
        /// </summary>
        private List<GuildRank> guildRank = new List<GuildRank>();
        /// <summary>
        /// Hero ranking cache for the level ordering, replaced by load code 3. It is read by the
        /// page, by-rank, by-name and by-name-page hero level handlers.
        /// </summary>
        private List<HeroRankInfo> heroLevelRank = new List<HeroRankInfo>();
        /// <summary>
        /// Hero ranking for the Force ordering, replaced by load code 4.
        /// </summary>
        private List<HeroRankInfo> heroForceRank = new List<HeroRankInfo>();
        /// <summary>
        /// Hero ranking for the Brains ordering, replaced by load code 5.
        /// </summary>
        private List<HeroRankInfo> heroBrainsRank = new List<HeroRankInfo>();
        /// <summary>
        /// Hero ranking for the Interior ordering, replaced by load code 6.
        /// </summary>
        private List<HeroRankInfo> heroInteriorRank = new List<HeroRankInfo>();
        /// <summary>
        /// Hero ranking for the GenGu ordering, replaced by load code 7. Within this class only the
        /// GenGu by-rank and by-name handlers read it.
        /// </summary>
        private List<HeroRankInfo> heroGenGuRank = new List<HeroRankInfo>();
        /// <summary>
        /// City ranking served to clients by all three city handlers, replaced by load code 9.
        /// </summary>
        private List<CityRankInfo> cityRank = new List<CityRankInfo>();
        private List<CityRankInfo> cityLevelRank = new List<CityRankInfo>();

        /// <summary>
        /// Maps a boxed int user id to an EmperorVipEffectInfo with two effect slots. Load code 10
        /// rebuilds it in place. It is public, so other classes can read it directly, and it stays
        /// empty until the first VIP load completes.
        /// </summary>
        public Hashtable emperorVipEffect = new Hashtable(); //VIP效果，key为userid。

        /// <summary>
        /// Must be positive, because LoadAllRank divides the current hour by it. Refresh times fall
        /// on multiples of this value counted from midnight.
        /// </summary>
        private int rankCacheHoldHours = 6;//排行榜缓存更新时间间隔，单位为[小时]
        
        public void Load()
        {
        }

        /// <summary>
        /// Clamps the requested page into range and returns a new list with that page's slice of
        /// list. The clamped page is written back through ref, so callers report the page actually
        /// sent. With C# truncating division, pages is (Count - 1) / size + 1. Example with 25
        /// entries and size 10: pages = 24 / 10 + 1 = 3; a request for page 7 becomes page 3, start
        /// 20 and end 30, and the loop stops after index 24, returning 5 items. list must not be
        /// null and size must be positive.
        /// </summary>
        public List<T> GetPage<T>(ref int page, int size, List<T> list, out int pages)
        {
            // For an empty list, -1 / 10 truncates to 0, so pages is 1. The clamps below therefore
            // always land on at least page 1.
            pages = (list.Count - 1) / size + 1;
            // The upper clamp runs first. Since pages is at least 1, the lower clamp after it can
            // only raise page and never pushes it past pages.
            if (page > pages) page = pages;
            if (page < 1) page = 1;
            // Zero-based index of the first entry on the page. For page 3 with size 10 this is 20.
            int start = (page - 1) * size;
            int end = start + size;
            List<T> result = new List<T>();
            // After clamping, this is false only for an empty list, where start is 0 and Count is
            // 0. In that case the result is an empty list, not null.
            if (start < list.Count)
            {
                // Both bounds are checked, so the last page may hold fewer than size entries
                // without reading past the list end.
                for (int index = start; (index < end) && (index < list.Count); ++index)
                {
                    result.Add(list[index]);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the 1-based page that holds the given rank, capped at the last page of a list
        /// with count entries. Example: rank 35 in 42 entries gives 34 / 10 + 1 = 4, and the last
        /// page is 41 / 10 + 1 = 5, so the result is 4. Rank 500 gives min(50, 5) = 5. Rank 0 gives
        /// 1, while rank -15 gives -16 / 10 + 1 = 0, which GetPage&lt;T&gt; later raises to 1.
        /// </summary>
        private int GetPage(int count, int size, int rank)
        {
            return Math.Min((rank - 1) / size + 1, (count - 1) / size + 1);
        }

        /// <summary>
        /// Queues one database read per cache on the main access pool and returns without waiting;
        /// results arrive later through OnLoadAllRankFinish. It then adds a timer whose callback
        /// calls LoadAllRank again, so once started the refresh repeats. Every further direct call
        /// adds a timer chain of its own.
        /// </summary>
        public void LoadAllRank()
        {
            SvLogger.Debug("GenGetEmperorPVPInfo START!");
            // Each load passes a literal operation code, 1 through 10, as its first finish
            // parameter. The code must match its case label in OnLoadAllRankFinish.
            DbAccessItem vipInfoItem = DbAccessItemGen.Instance.GenGetEmperorVipInfo(
                (DbAccessItem dbAccessItem) =>
                {
                    // Every lambda forwards to the same handler. The code in FinishParams, not the
                    // lambda, tells the handler which cache to fill.
                    OnLoadAllRankFinish(dbAccessItem);
                },
                new object[] { 10 },
                false
            );
            // The VIP read is queued before the rank reads. Nothing depends on completion order,
            // because each result touches only its own cache.
            DbAccessPool.MainDbAccess.Push(vipInfoItem);
            SvLogger.Debug("GenGetEmperorPVPInfo DB Push Done!");

            SvLogger.Debug("GenGetAllRank START!");
            // Code 1 fills userRank, the player ranking that the player page, self, rank and name
            // requests all use.
            DbAccessItem allRankItem = DbAccessItemGen.Instance.GenGetAllRankItem(
                (DbAccessItem dbAccessItem) =>
                {
                    OnLoadAllRankFinish(dbAccessItem);
                },
                new object[] { 1 },
                false
            );
            DbAccessPool.MainDbAccess.Push(allRankItem);
            SvLogger.Debug("GenGetAllRank DB Push Done!");

            SvLogger.Debug("GenLoadGuildRank START!");
            // Code 2 fills guildRank.
            DbAccessItem guildRankItem = DbAccessItemGen.Instance.GenLoadGuildRankItem(
                (DbAccessItem dbAccessItem) =>
                {
                    OnLoadAllRankFinish(dbAccessItem);
                },
                new object[] { 2 },
                false
            );
            DbAccessPool.MainDbAccess.Push(guildRankItem);
            SvLogger.Debug("GenLoadGuildRank DB Push Done!");

            SvLogger.Debug("GenGetHeroRankListByLevel START!");
            // Code 3 fills heroLevelRank.
            DbAccessItem heroLevelRankItem = DbAccessItemGen.Instance.GenGetHeroRankListByLevelItem(
                (DbAccessItem dbAccessItem) =>
                {
                    OnLoadAllRankFinish(dbAccessItem);
                },
                new object[] { 3 },
                false
            );
            DbAccessPool.MainDbAccess.Push(heroLevelRankItem);
            SvLogger.Debug("GenGetHeroRankListByLevel DB Push Done!");

            SvLogger.Debug("GenGetHeroRankListByForce START!");
            // Code 4 fills heroForceRank.
            DbAccessItem heroForceRankItem = DbAccessItemGen.Instance.GenGetHeroRankListByForceItem(
                (DbAccessItem dbAccessItem) =>
                {
                    OnLoadAllRankFinish(dbAccessItem);
                },
                new object[] { 4 },
                false
            );
            DbAccessPool.MainDbAccess.Push(heroForceRankItem);
            SvLogger.Debug("GenGetHeroRankListByForce DB Push Done!");

            SvLogger.Debug("GenGetHeroRankListByBrains START!");
            // Code 5 fills heroBrainsRank.
            DbAccessItem heroBrainsRankItem = DbAccessItemGen.Instance.GenGetHeroRankListByBrainsItem(
                (DbAccessItem dbAccessItem) =>
                {
                    OnLoadAllRankFinish(dbAccessItem);
                },
                new object[] { 5 },
                false
            );
            DbAccessPool.MainDbAccess.Push(heroBrainsRankItem);
            SvLogger.Debug("GenGetHeroRankListByBrains DB Push Done!");

            SvLogger.Debug("GenGetHeroRankListByInterior START!");
            // Code 6 fills heroInteriorRank.
            DbAccessItem heroInteriorRankItem = DbAccessItemGen.Instance.GenGetHeroRankListByInteriorItem(
                (DbAccessItem dbAccessItem) =>
                {
                    OnLoadAllRankFinish(dbAccessItem);
                },
                new object[] { 6 },
                false
            );
            DbAccessPool.MainDbAccess.Push(heroInteriorRankItem);
            SvLogger.Debug("GenGetHeroRankListByInterior DB Push Done!");

            SvLogger.Debug("GenGetHeroRankListByGenGu START!");
            // Code 7 fills heroGenGuRank.
            DbAccessItem heroGenGuRankItem = DbAccessItemGen.Instance.GenGetHeroRankListByGenGuItem(
                (DbAccessItem dbAccessItem) =>
                {
                    OnLoadAllRankFinish(dbAccessItem);
                },
                new object[] { 7 },
                false
            );
            DbAccessPool.MainDbAccess.Push(heroGenGuRankItem);
            SvLogger.Debug("GenGetHeroRankListByGenGu DB Push Done!");

            SvLogger.Debug("GenGetCityRankListByLevel START!");
            // Load 8 fills cityLevelRank and load 9 fills cityRank, the city ordering that the
            // city requests serve.
            DbAccessItem cityLevelRankItem = DbAccessItemGen.Instance.GenGetCityRankListByLevelItem(
                (DbAccessItem dbAccessItem) =>
                {
                    OnLoadAllRankFinish(dbAccessItem);
                },
                new object[] { 8 },
                false
            );
            DbAccessPool.MainDbAccess.Push(cityLevelRankItem);
            SvLogger.Debug("GenGetCityRankListByLevel DB Push Done!");

            SvLogger.Debug("GenGetCityRankListByPopulation START!");
            DbAccessItem cityPopulationRankItem = DbAccessItemGen.Instance.GenGetCityRankListByPopulationItem(
                (DbAccessItem dbAccessItem) =>
                {
                    OnLoadAllRankFinish(dbAccessItem);
                },
                new object[] { 9 },
                false
            );
            DbAccessPool.MainDbAccess.Push(cityPopulationRankItem);
            SvLogger.Debug("GenGetCityRankListByPopulation DB Push Done!");

            // Example with a 6-hour interval: at 13:40 the hour is 13, 13 / 6 = 2, and (2 + 1) * 6
            // = 18, so the next refresh is today at 18:00. At 22:10, (3 + 1) * 6 = 24 and AddHours
            // rolls over to midnight of the next day. The time is counted from DateTime.Today, so
            // refreshes stay on the same grid however long the previous load took.
            DateTime time = DateTime.Today.AddHours((DateTime.Now.Hour / rankCacheHoldHours + 1) * rankCacheHoldHours);//按缓存间隔对齐的下一个整点，为缓存更新时间
            // The timer id, ticks and state object are ignored. Firing simply reruns the full
            // load, and that run schedules the following slot.
            SortedParamTimer.GetInstance().AddTimer(
                delegate(int timerId, long startTick, long curTick, object obj)
                {
                    LoadAllRank();
                },
                time
            );
        }

        /// <summary>
        /// Runs once for each completed read queued by LoadAllRank. On success it maps every row of
        /// the first result table to the cache type for the operation code. It builds the new list
        /// separately and assigns it to the field only after every row is mapped. On a database
        /// error or an empty result set, the existing cache is left as it was, so clients keep
        /// getting the previous ranking until a later refresh succeeds.
        /// </summary>
        private void OnLoadAllRankFinish(DbAccessItem dbAccessItem)
        {
            // FinishParams[0] holds the boxed int given in LoadAllRank. The cast is an unboxing,
            // so any other stored type would throw here.
            int oper_type = (int)dbAccessItem.FinishParams[0];
            // A non-zero ErrCode goes straight to the error log and leaves every cache untouched.
            if (dbAccessItem.Result.ErrCode == 0)
            {
                DataSet outDs = dbAccessItem.OutDs;
                // Returning here also skips the DataSet cleanup at the end. The matching cache
                // keeps its previous contents.
                if (outDs == null || outDs.Tables.Count == 0) return;
                // An unknown code matches no case, so nothing is cached, but the DataSet is still
                // cleared below.
                switch (oper_type)
                {
                    case 1:
                        {
                            // Rows are mapped into a fresh list first. If mapping a row throws,
                            // the exception leaves before userRank is touched and the old ranking
                            // stays in place.
                            List<RankInfo> _userRank = new List<RankInfo>();
                            foreach (DataRow dr in outDs.Tables[0].Rows)
                            {
                                _userRank.Add(DataMapping.RowMapping<RankInfo>(dr));
                            }

                            // The previous list object is emptied in place before the field takes
                            // the new one. Code still holding the old reference then sees an empty
                            // list instead of stale rows.
                            userRank.Clear();
                            userRank = _userRank;
                            SvLogger.Debug("GenGetAllRankItem Done: Count={0}.", (userRank == null ? 0 : userRank.Count));
                        }
                        break;
                    case 2:
                        {
                            List<GuildRank> _guildRank = new List<GuildRank>();
                            foreach (DataRow dr in outDs.Tables[0].Rows)
                            {
                                _guildRank.Add(DataMapping.RowMapping<GuildRank>(dr));
                            }

                            // Emptying the old list also empties any list handed out earlier by
                            // GetGuildRankList, because that method returns this same object.
                            guildRank.Clear();
                            guildRank = _guildRank;
                            SvLogger.Debug("GenLoadGuildRank Done: Count={0}.", (guildRank == null ? 0 : guildRank.Count));
                        }
                        break;
                    case 3:
                        {
                            // Cases 3 to 7 differ only in the target field. Each maps rows to
                            // HeroRankInfo, so each hero ordering is exactly the row order of its
                            // own query.
                            List<HeroRankInfo> _heroLevelRank = new List<HeroRankInfo>();
                            foreach (DataRow dr in outDs.Tables[0].Rows)
                            {
                                _heroLevelRank.Add(DataMapping.RowMapping<HeroRankInfo>(dr));
                            }

                            heroLevelRank.Clear();
                            heroLevelRank = _heroLevelRank;
                            SvLogger.Debug("GenGetHeroRankListByLevel Done: Count={0}.", (heroLevelRank == null ? 0 : heroLevelRank.Count));
                        }
                        break;
                    case 4:
                        {
                            List<HeroRankInfo> _heroForceRank = new List<HeroRankInfo>();
                            foreach (DataRow dr in outDs.Tables[0].Rows)
                            {
                                _heroForceRank.Add(DataMapping.RowMapping<HeroRankInfo>(dr));
                            }

                            heroForceRank.Clear();
                            heroForceRank = _heroForceRank;
                            SvLogger.Debug("GenGetHeroRankListByForce Done: Count={0}.", (heroForceRank == null ? 0 : heroForceRank.Count));
                        }
                        break;
                    case 5:
                        {
                            List<HeroRankInfo> _heroBrainsRank = new List<HeroRankInfo>();
                            foreach (DataRow dr in outDs.Tables[0].Rows)
                            {
                                _heroBrainsRank.Add(DataMapping.RowMapping<HeroRankInfo>(dr));
                            }

                            heroBrainsRank.Clear();
                            heroBrainsRank = _heroBrainsRank;
                            SvLogger.Debug("GenGetHeroRankListByBrains Done: Count={0}.", (heroBrainsRank == null ? 0 : heroBrainsRank.Count));
                        }
                        break;
                    case 6:
                        {
                            List<HeroRankInfo> _heroInteriorRank = new List<HeroRankInfo>();
                            foreach (DataRow dr in outDs.Tables[0].Rows)
                            {
                                _heroInteriorRank.Add(DataMapping.RowMapping<HeroRankInfo>(dr));
                            }

                            heroInteriorRank.Clear();
                            heroInteriorRank = _heroInteriorRank;
                            SvLogger.Debug("GenGetHeroRankListByInterior Done: Count={0}.", (heroInteriorRank == null ? 0 : heroInteriorRank.Count));
                        }
                        break;
                    case 7:
                        {
                            List<HeroRankInfo> _heroGenGuRank = new List<HeroRankInfo>();
                            foreach (DataRow dr in outDs.Tables[0].Rows)
                            {
                                _heroGenGuRank.Add(DataMapping.RowMapping<HeroRankInfo>(dr));
                            }

                            heroGenGuRank.Clear();
                            heroGenGuRank = _heroGenGuRank;
                            SvLogger.Debug("GenGetHeroRankListByGenGu Done: Count={0}.", (heroGenGuRank == null ? 0 : heroGenGuRank.Count));
                        }
                        break;
                    case 8:
                        {
                            // Code 8 builds into a local named _cityRank but installs it as
                            // cityLevelRank, not cityRank.
                            List<CityRankInfo> _cityRank = new List<CityRankInfo>();
                            foreach (DataRow dr in outDs.Tables[0].Rows)
                            {
                                _cityRank.Add(DataMapping.RowMapping<CityRankInfo>(dr));
                            }

                            cityLevelRank.Clear();
                            cityLevelRank = _cityRank;
                            SvLogger.Debug("GenGetCityRankListByLevel Done: Count={0}.", (cityLevelRank == null ? 0 : cityLevelRank.Count));
                        }
                        break;
                    case 9:
                        {
                            List<CityRankInfo> _cityRank = new List<CityRankInfo>();
                            foreach (DataRow dr in outDs.Tables[0].Rows)
                            {
                                _cityRank.Add(DataMapping.RowMapping<CityRankInfo>(dr));
                            }

                            cityRank.Clear();
                            cityRank = _cityRank;
                            SvLogger.Debug("GenGetCityRankListByPopulation Done: Count={0}.", (cityRank == null ? 0 : cityRank.Count));
                        }
                        break;
                    case 10://VIP效果
                        {
                            // Unlike the rank caches, the VIP table is cleared and refilled in
                            // place, so it holds only some of the rows until the loop ends. Rows
                            // are grouped by userid: the first row for a user fills slot 0, and
                            // every later row for that user writes slot 1.
                            emperorVipEffect.Clear();

                            foreach (DataRow dr in outDs.Tables[0].Rows)
                            {
                                // The column text is parsed as an int. A non-numeric value throws
                                // and stops the rebuild, leaving the table only partly filled.
                                int theKey = int.Parse(dr["userid"].ToString());

                                // Example: rows (user 7, group 3), (user 7, group 5), (user 7,
                                // group 9) give user 7 slot 0 = group 3 and slot 1 = group 9. The
                                // third row overwrites what the second row wrote to slot 1.
                                if (emperorVipEffect.ContainsKey(theKey))
                                {
                                    EmperorVipEffectInfo theEmperorVipEffect = (EmperorVipEffectInfo)emperorVipEffect[theKey];
                                    // Slot 1 already exists, because the first row for this user
                                    // created it with ID 0, so only its fields are overwritten
                                    // here.
                                    theEmperorVipEffect.t_EffectGroup[1].ID = int.Parse(dr["groupid"].ToString());
                                    theEmperorVipEffect.t_EffectGroup[1].ExpireTime = Convert.ToDateTime(dr["ExpireTime"].ToString());
                                }
                                else
                                {
                                    EmperorVipEffectInfo theEmperorVipEffect = new EmperorVipEffectInfo();
                                    theEmperorVipEffect.UserID = theKey;

                                    // t_EffectGroup is indexed at 0 and 1, so the constructor must
                                    // supply an array of at least two elements. Both slots get
                                    // fresh VipEffectInfo objects here.
                                    theEmperorVipEffect.t_EffectGroup[0] = new VipEffectInfo();
                                    theEmperorVipEffect.t_EffectGroup[0].ID = int.Parse(dr["groupid"].ToString());
                                    theEmperorVipEffect.t_EffectGroup[0].ExpireTime = Convert.ToDateTime(dr["ExpireTime"].ToString());

                                    theEmperorVipEffect.t_EffectGroup[1] = new VipEffectInfo();
                                    // Slot 1 starts with ID 0 and no ExpireTime set here. It
                                    // changes only if another row for the same user arrives later
                                    // in this result.
                                    theEmperorVipEffect.t_EffectGroup[1].ID = 0;

                                    emperorVipEffect.Add(theKey, theEmperorVipEffect);
                                }
                            }

                            SvLogger.Debug("GenGetEmperorPVPInfo Done: Count={0}.", emperorVipEffect.Count);
                        }
                        break;
                }
                // Drops the tables and rows once they are mapped. The caches hold mapped objects,
                // not DataRows, so nothing read later needs this DataSet.
                outDs.Tables.Clear();
                outDs.Clear();
            }
            else
            {
                // The operation code in the log shows which cache kept its old contents.
                SvLogger.Error("LoadAllRank Fail : Oper = {0}, ErrCode = {1}, ErrMsg = {2}.", oper_type, dbAccessItem.Result.ErrCode, dbAccessItem.Result.ErrMsg);
            }
        }

        /// <summary>
        /// Sends one page of the player ranking. GetPage&lt;T&gt; clamps Page, and the clamped
        /// value is both returned and logged, so a request for page 0 or a page past the end gets
        /// the nearest valid page instead of an empty reply. Each entry is copied into a new
        /// protocol RankInfo through Convertor before sending.
        /// </summary>
        public void OnGetAllRank(int Page, short sessionID)
        {
            SvLogger.Debug("OnGetAllRank Start: sessionID = {0}, Page = {1}.", sessionID, Page);
            VaryParameters<int, int, RankInfoList> retVal = new VaryParameters<int, int, RankInfoList>();
            int pages;
            // Page is passed by ref. After this call it holds the page actually returned, which
            // goes into the reply.
            List<RankInfo> list = this.GetPage<RankInfo>(ref Page, RankPageSize, userRank, out pages);
            RankInfoList rankInfoList = new RankInfoList();
            if (list != null)
                foreach (RankInfo rankInfo in list)
                {
                    MiscProtocolServer.RankInfo mRankInfo = new MiscProtocolServer.RankInfo();
                    Convertor.RankConvertor(rankInfo, ref mRankInfo);
                    rankInfoList.Add(mRankInfo);
                }

            retVal.A1 = pages;
            retVal.A2 = Page;
            retVal.A3 = rankInfoList;
            // The reply carries, in order, the total page count, the page sent and its entries.
            if (retVal != null) MiscNetwork.Instance.SvSendMsg(sessionID, MiscCallback.SendCallback.RanksResult(retVal.A1, retVal.A2, retVal.A3));
            SvLogger.Debug("OnGetAllRank Done: sessionID = {0}, Page = {1}.", sessionID, Page);
        }

        /// <summary>
        /// Sends the page of the player ranking that contains the given user. The rank is the
        /// user's list position plus one. A user missing from the list makes FindIndex return -1
        /// and falls back to rank 1, so the reply is the first page and does not show that the user
        /// was absent. Example: a user at index 34 of 42 gets rank 35, page 4, and the entries
        /// ranked 31 to 40.
        /// </summary>
        public void OnGetSelfRank(int UserID, short sessionID)
        {
            SvLogger.Debug("OnGetSelfRank Start: sessionID = {0}, UserID = {1}.", sessionID, UserID);
            VaryParameters<int, int, RankInfoList> retVal = new VaryParameters<int, int, RankInfoList>();
            int rank = Math.Max(userRank.FindIndex(h => h.UserID == UserID) + 1, 1);
            // This page is already within 1..pages, but it still goes through the clamping
            // GetPage<T> below, which also supplies the page total.
            int page = GetPage(userRank.Count, RankPageSize, rank);
            int pages;
            List<RankInfo> list = this.GetPage<RankInfo>(ref page, RankPageSize, userRank, out pages);
            RankInfoList rankInfoList = new RankInfoList();
            if (list != null)
                foreach (RankInfo rankInfo in list)
                {
                    MiscProtocolServer.RankInfo mRankInfo = new MiscProtocolServer.RankInfo();
                    Convertor.RankConvertor(rankInfo, ref mRankInfo);
                    rankInfoList.Add(mRankInfo);
                }

            retVal.A1 = pages;
            retVal.A2 = page;
            retVal.A3 = rankInfoList;
            if (retVal != null) MiscNetwork.Instance.SvSendMsg(sessionID, MiscCallback.SendCallback.RanksResult(retVal.A1, retVal.A2, retVal.A3));
            SvLogger.Debug("OnGetSelfRank Done: sessionID = {0}, UserID = {1}.", sessionID, UserID);
        }

        /// <summary>
        /// Sends the page of the player ranking that holds the requested rank number. Ranks outside
        /// the list are pulled into range: a rank past the end gives the last page, and zero or
        /// negative ranks end on page 1 after GetPage&lt;T&gt; clamps. Example: rank 11 with 42
        /// entries gives page 2, holding ranks 11 to 20.
        /// </summary>
        public void OnGetRank(int Rank, short sessionID)
        {
            SvLogger.Debug("OnGetRank Start: sessionID = {0}, Rank = {1}.", sessionID, Rank);
            VaryParameters<int, int, RankInfoList> retVal = new VaryParameters<int, int, RankInfoList>();
            int page = GetPage(userRank.Count, RankPageSize, Rank);
            int pages;
            List<RankInfo> list = this.GetPage<RankInfo>(ref page, RankPageSize, userRank, out pages);
            RankInfoList rankInfoList = new RankInfoList();
            if (list != null)
                foreach (RankInfo rankInfo in list)
                {
                    MiscProtocolServer.RankInfo mRankInfo = new MiscProtocolServer.RankInfo();
                    Convertor.RankConvertor(rankInfo, ref mRankInfo);
                    rankInfoList.Add(mRankInfo);
                }

            retVal.A1 = pages;
            retVal.A2 = page;
            retVal.A3 = rankInfoList;
            if (retVal != null) MiscNetwork.Instance.SvSendMsg(sessionID, MiscCallback.SendCallback.RanksResult(retVal.A1, retVal.A2, retVal.A3));
            SvLogger.Debug("OnGetRank Done: sessionID = {0}, Rank = {1}.", sessionID, Rank);
        }

        /// <summary>
        /// Works like OnGetSelfRank but finds the player by an exact, case-sensitive match on Name.
        /// Only the first matching entry counts, and an unknown name returns page 1.
        /// </summary>
        public void OnGetUserRank(string Name, short sessionID)
        {
            SvLogger.Debug("OnGetUserRank Start: sessionID = {0}, Name = {1}.", sessionID, Name);
            VaryParameters<int, int, RankInfoList> retVal = new VaryParameters<int, int, RankInfoList>();
            int rank = Math.Max(userRank.FindIndex(h => h.Name == Name) + 1, 1);
            int page = GetPage(userRank.Count, RankPageSize, rank);
            int pages;
            List<RankInfo> list = this.GetPage<RankInfo>(ref page, RankPageSize, userRank, out pages);
            RankInfoList rankInfoList = new RankInfoList();
            if (list != null)
                foreach (RankInfo rankInfo in list)
                {
                    MiscProtocolServer.RankInfo mRankInfo = new MiscProtocolServer.RankInfo();
                    Convertor.RankConvertor(rankInfo, ref mRankInfo);
                    rankInfoList.Add(mRankInfo);
                }

            retVal.A1 = pages;
            retVal.A2 = page;
            retVal.A3 = rankInfoList;
            if (retVal != null) MiscNetwork.Instance.SvSendMsg(sessionID, MiscCallback.SendCallback.RanksResult(retVal.A1, retVal.A2, retVal.A3));
            SvLogger.Debug("OnGetUserRank Done: sessionID = {0}, Name = {1}.", sessionID, Name);
        }


        /// <summary>
        /// Returns the Rank value stored on the user's cached entry, not the list position, or 0
        /// when the user is not in the cache. Unlike the request handlers, it sends nothing to a
        /// session.
        /// </summary>
        public long GetUserRank(int userid)
        {
            var list = userRank;
            if (list != null)
            {
                var rankInfo = list.Find(r => r.UserID == userid);
                if (rankInfo != null)
                {
                    return rankInfo.Rank;
                }
            }

            return 0L;
        }

        public void OnGetUserDetail(string Name, short sessionID)
        {
        }

        public void OnGetTradeConfig(short sessionID)
        {
        }

        public void OnSelfTradeList(int City, short sessionID)
        {
        }

        public void OnTradeList(int City, int Page, int Resource, string Name, int Guild, int Size, short sessionID)
        {
        }

        public void OnTrade(int City, int Resource, int Amount, int Price, int Time, int Guild, short sessionID)
        {
        }

        public void OnCancelTrade(int City, int DealID, short sessionID)
        {
        }

        public void OnDeal(int City, int DealID, short sessionID)
        {
        }

        public void OnDirectBuy(int City, int Food, int Wood, int Stone, int Metal, short sessionID)
        {
        }

        public void OnDirectSell(int City, int Food, int Wood, int Stone, int Metal, short sessionID)
        {
        }

        public void OnGetFreeQueue(int City, short sessionID)
        {
        }

        public void OnUseItem(int DealID, short sessionID)
        {
        }

        public void OnFriendList(int Page, int Size, short sessionID)
        {
        }

        public void OnBlackList(int Page, int Size, short sessionID)
        {
        }

        public void OnAddFriend(string Nick, short sessionID)
        {
        }

        public void OnAddBlack(string Nick, short sessionID)
        {
        }
        
        public void OnRemoveFriend(int Id, short sessionID)
        {
        }

        public void OnRemoveBlack(int Id, short sessionID)
        {
        }

        public void OnApplyFriend(int MailId, short sessionID)
        {
        }

        public void OnGetGuild(string Name, short sessionID)
        {
        }

        public void OnPlay(int Type, short sessionID)
        {
        }

        public void OnCanGift(int GoodsID, short sessionID)
        {
        }

        public void OnBuyGoods(int goodsID, int buyNum, bool useGiftCertificate, string Name, short sessionID)
        {
        }

        public void OnTalkI(int CelestialCavernId, short sessionID)
        {
        }

        public void OnTalkII(int CelestialCavernId, short sessionID)
        {
        }

        /// <summary>
        /// Returns the cached entry whose Id equals guildid, or null when none matches, which
        /// includes every call before the first guild load.
        /// </summary>
        public GuildRank GetGuildRank(int guildid)
        {
            return guildRank.Find(r => { return r.Id == guildid; });
        }

        /// <summary>
        /// Returns the live cache object, not a copy. The next guild reload empties this object and
        /// installs a new one, so a caller that keeps the reference past a refresh sees an empty
        /// list.
        /// </summary>
        public List<GuildRank> GetGuildRankList()
        {
            return guildRank;
        }

        /// <summary>
        /// Sends one page of the guild ranking. Unlike the by-rank and by-name guild handlers, it
        /// stores only the page total in retVal and passes the clamped Page straight to
        /// GuildRanksResult. The reply still carries the same three values.
        /// </summary>
        public void OnGetGuildRankAll(int Page, short sessionID)
        {
            SvLogger.Debug("OnGetGuildRankAll Start: sessionID = {0}, Page = {1}.", sessionID, Page);
            List<GuildRank> tempGuildRank = guildRank; //读取全部帮会排名信息。
            int pages = 0;
            // The local is reused for the page slice. guildRank itself is not changed.
            tempGuildRank = this.GetPage<GuildRank>(ref Page, RankPageSize, tempGuildRank, out pages);
            MiscProtocolServer.GuildRankInfoList guildRankInfoList = new MiscProtocolServer.GuildRankInfoList();
            foreach (GuildRank rankInfo in tempGuildRank)
            {
                MiscProtocolServer.GuildRankInfo mRankInfo = new MiscProtocolServer.GuildRankInfo();
                Convertor.GuildRankInfoConvertor(rankInfo, ref mRankInfo);
                guildRankInfoList.Add(mRankInfo);
            }

            VaryParameters<int, MiscProtocolServer.GuildRankInfoList> retVal = new VaryParameters<int, MiscProtocolServer.GuildRankInfoList>();
            retVal.A1 = pages;
            retVal.A2 = guildRankInfoList;
            if (retVal != null) MiscNetwork.Instance.SvSendMsg(sessionID, MiscCallback.SendCallback.GuildRanksResult(retVal.A1, Page, retVal.A2));
            SvLogger.Debug("OnGetGuildRankAll Done: sessionID = {0}, Page = {1}.", sessionID, Page);
        }

        /// <summary>
        /// Sends the guild page that holds the given rank, using list position as the rank. Ranks
        /// outside the list are pulled to the first or last page, as in OnGetRank.
        /// </summary>
        public void OnGetGuildRankByRank(int Rank, short sessionID)
        {
            SvLogger.Debug("OnGetGuildRankByRank Start: sessionID = {0}, Rank = {1}.", sessionID, Rank);
            List<GuildRank> list = guildRank;
            int page = GetPage(list.Count, RankPageSize, Rank);
            int pages = 0;
            list = this.GetPage<GuildRank>(ref page, RankPageSize, list, out pages);
            MiscProtocolServer.GuildRankInfoList rankInfoList = new MiscProtocolServer.GuildRankInfoList();
            foreach (GuildRank rankInfo in list)
            {
                MiscProtocolServer.GuildRankInfo mRankInfo = new MiscProtocolServer.GuildRankInfo();
                Convertor.GuildRankInfoConvertor(rankInfo, ref mRankInfo);
                rankInfoList.Add(mRankInfo);
            }

            VaryParameters<int, int, MiscProtocolServer.GuildRankInfoList> retVal = new VaryParameters<int, int, MiscProtocolServer.GuildRankInfoList>();
            retVal.A1 = pages;
            retVal.A2 = page;
            retVal.A3 = rankInfoList;
            if (retVal != null) MiscNetwork.Instance.SvSendMsg(sessionID, MiscCallback.SendCallback.GuildRanksResult(retVal.A1, retVal.A2, retVal.A3));
            SvLogger.Debug("OnGetGuildRankByRank Done: sessionID = {0}, Rank = {1}.", sessionID, Rank);
        }

        /// <summary>
        /// Finds the first guild whose Name equals Guild exactly and sends its page. An unknown
        /// name falls back to rank 1 and so to page 1. Example: a guild at index 12 has rank 13 and
        /// lands on page 2.
        /// </summary>
        public void OnGetGuildRankByGuild(string Guild, short sessionID)
        {
            SvLogger.Debug("OnGetGuildRankByGuild Start: sessionID = {0}, Guild = {1}.", sessionID, Guild);
            List<GuildRank> list = guildRank;
            int rank = Math.Max(list.FindIndex(r => r.Name == Guild) + 1, 1);
            int page = GetPage(list.Count, RankPageSize, rank);
            int pages = 0;
            list = this.GetPage<GuildRank>(ref page, RankPageSize, list, out pages);
            MiscProtocolServer.GuildRankInfoList rankInfoList = new MiscProtocolServer.GuildRankInfoList();
            foreach (GuildRank rankInfo in list)
            {
                MiscProtocolServer.GuildRankInfo mRankInfo = new MiscProtocolServer.GuildRankInfo();
                Convertor.GuildRankInfoConvertor(rankInfo, ref mRankInfo);
                rankInfoList.Add(mRankInfo);
            }

            VaryParameters<int, int, MiscProtocolServer.GuildRankInfoList> retVal = new VaryParameters<int, int, MiscProtocolServer.GuildRankInfoList>();
            retVal.A1 = pages;
            retVal.A2 = page;
            retVal.A3 = rankInfoList;
            if (retVal != null) MiscNetwork.Instance.SvSendMsg(sessionID, MiscCallback.SendCallback.GuildRanksResult(retVal.A1, retVal.A2, retVal.A3));
            SvLogger.Debug("OnGetGuildRankByGuild Done: sessionID = {0}, Guild = {1}.", sessionID, Guild);
        }

        /// <summary>
        /// Sends a requested page of heroLevelRank. GetPage&lt;T&gt; clamps Page, and the clamped
        /// value goes into the reply as the current page.
        /// </summary>
        public void OnGetHeroRankLevel(int Page, short sessionID)
        {
            SvLogger.Debug("OnGetHeroRankLevel Start: sessionID = {0}, Page = {1}.", sessionID, Page);
            List<HeroRankInfo> tempHeroRank = heroLevelRank; //读取全部英雄排名信息。
            int pages = 0;
            tempHeroRank = this.GetPage<HeroRankInfo>(ref Page, RankPageSize, tempHeroRank, out pages);
            MiscProtocolServer.HeroRankInfoList heroRankInfoList = new MiscProtocolServer.HeroRankInfoList();
            foreach (HeroRankInfo rankInfo in tempHeroRank)
            {
                MiscProtocolServer.HeroRankInfo mRankInfo = new MiscProtocolServer.HeroRankInfo();
                Convertor.HeroRankConvertor(rankInfo, ref mRankInfo);
                heroRankInfoList.Add(mRankInfo);
            }

            VaryParameters<int, MiscProtocolServer.HeroRankInfoList> retVal = new VaryParameters<int, MiscProtocolServer.HeroRankInfoList>();
            retVal.A1 = pages;
            retVal.A2 = heroRankInfoList;
            if (retVal != null) MiscNetwork.Instance.SvSendMsg(sessionID, MiscCallback.SendCallback.HeroRanksResult(retVal.A1, Page, retVal.A2));
            SvLogger.Debug("OnGetHeroRankLevel Done: sessionID = {0}, Page = {1}.", sessionID, Page);
        }

        /// <summary>
        /// Same paging as the level handler, over heroForceRank.
        /// </summary>
        public void OnGetHeroRankForce(int Page, short sessionID)
        {
            SvLogger.Debug("OnGetHeroRankForce Start: sessionID = {0}, Page = {1}.", sessionID, Page);
            List<HeroRankInfo> tempHeroRank = heroForceRank; //读取全部英雄排名信息。
            int pages = 0;
            tempHeroRank = this.GetPage<HeroRankInfo>(ref Page, RankPageSize, tempHeroRank, out pages);
            MiscProtocolServer.HeroRankInfoList heroRankInfoList = new MiscProtocolServer.HeroRankInfoList();
            foreach (HeroRankInfo rankInfo in tempHeroRank)
            {
                MiscProtocolServer.HeroRankInfo mRankInfo = new MiscProtocolServer.HeroRankInfo();
                Convertor.HeroRankConvertor(rankInfo, ref mRankInfo);
                heroRankInfoList.Add(mRankInfo);
            }

            VaryParameters<int, MiscProtocolServer.HeroRankInfoList> retVal = new VaryParameters<int, MiscProtocolServer.HeroRankInfoList>();
            retVal.A1 = pages;
            retVal.A2 = heroRankInfoList;
            if (retVal != null) MiscNetwork.Instance.SvSendMsg(sessionID, MiscCallback.SendCallback.HeroRanksResult(retVal.A1, Page, retVal.A2));
            SvLogger.Debug("OnGetHeroRankForce Done: sessionID = {0}, Page = {1}.", sessionID, Page);
        }

        /// <summary>
        /// Same paging as the level handler, over heroBrainsRank.
        /// </summary>
        public void OnGetHeroRankBrains(int Page, short sessionID)
        {
            SvLogger.Debug("OnGetHeroRankBrains Start: sessionID = {0}, Page = {1}.", sessionID, Page);
            List<HeroRankInfo> tempHeroRank = heroBrainsRank; //读取全部英雄排名信息。
            int pages = 0;
            tempHeroRank = this.GetPage<HeroRankInfo>(ref Page, RankPageSize, tempHeroRank, out pages);
            MiscProtocolServer.HeroRankInfoList heroRankInfoList = new MiscProtocolServer.HeroRankInfoList();
            foreach (HeroRankInfo rankInfo in tempHeroRank)
            {
                MiscProtocolServer.HeroRankInfo mRankInfo = new MiscProtocolServer.HeroRankInfo();
                Convertor.HeroRankConvertor(rankInfo, ref mRankInfo);
                heroRankInfoList.Add(mRankInfo);
            }

            VaryParameters<int, MiscProtocolServer.HeroRankInfoList> retVal = new VaryParameters<int, MiscProtocolServer.HeroRankInfoList>();
            retVal.A1 = pages;
            retVal.A2 = heroRankInfoList;
            if (retVal != null) MiscNetwork.Instance.SvSendMsg(sessionID, MiscCallback.SendCallback.HeroRanksResult(retVal.A1, Page, retVal.A2));
            SvLogger.Debug("OnGetHeroRankBrains Done: sessionID = {0}, Page = {1}.", sessionID, Page);
        }

        /// <summary>
        /// Same paging as the level handler, over heroInteriorRank.
        /// </summary>
        public void OnGetHeroRankInterior(int Page, short sessionID)
        {
            SvLogger.Debug("OnGetHeroRankInterior Start: sessionID = {0}, Page = {1}.", sessionID, Page);
            List<HeroRankInfo> tempHeroRank = heroInteriorRank; //读取全部英雄排名信息。
            int pages = 0;
            tempHeroRank = this.GetPage<HeroRankInfo>(ref Page, RankPageSize, tempHeroRank, out pages);
            MiscProtocolServer.HeroRankInfoList heroRankInfoList = new MiscProtocolServer.HeroRankInfoList();
            foreach (HeroRankInfo rankInfo in tempHeroRank)
            {
                MiscProtocolServer.HeroRankInfo mRankInfo = new MiscProtocolServer.HeroRankInfo();
                Convertor.HeroRankConvertor(rankInfo, ref mRankInfo);
                heroRankInfoList.Add(mRankInfo);
            }

            VaryParameters<int, MiscProtocolServer.HeroRankInfoList> retVal = new VaryParameters<int, MiscProtocolServer.HeroRankInfoList>();
            retVal.A1 = pages;
            retVal.A2 = heroRankInfoList;
            if (retVal != null) MiscNetwork.Instance.SvSendMsg(sessionID, MiscCallback.SendCallback.HeroRanksResult(retVal.A1, Page, retVal.A2));
            SvLogger.Debug("OnGetHeroRankInterior Done: sessionID = {0}, Page = {1}.", sessionID, Page);
        }

        /// <summary>
        /// Sends the page of heroLevelRank that contains Rank, using list position as the rank.
        /// Ranks past the end give the last page, and ranks below 1 give page 1.
        /// </summary>
        public void OnGetHeroRankLevelByRank(int Rank, short sessionID)
        {
            SvLogger.Debug("OnGetHeroRankLevelByRank Start: sessionID = {0}, Rank = {1}.", sessionID, Rank);
            List<HeroRankInfo> list = heroLevelRank;
            int page = GetPage(list.Count, RankPageSize, Rank);
            int pages = 0;
            list = this.GetPage<HeroRankInfo>(ref page, RankPageSize, list, out pages);
            MiscProtocolServer.HeroRankInfoList rankInfoList = new MiscProtocolServer.HeroRankInfoList();
            foreach (HeroRankInfo rankInfo in list)
            {
                MiscProtocolServer.HeroRankInfo mRankInfo = new MiscProtocolServer.HeroRankInfo();
                Convertor.HeroRankConvertor(rankInfo, ref mRankInfo);
                rankInfoList.Add(mRankInfo);
            }

            VaryParameters<int, int, MiscProtocolServer.HeroRankInfoList> retVal = new VaryParameters<int, int, MiscProtocolServer.HeroRankInfoList>();
            retVal.A1 = pages;
            retVal.A2 = page;
            retVal.A3 = rankInfoList;
            if (retVal != null) MiscNetwork.Instance.SvSendMsg(sessionID, MiscCallback.SendCallback.HeroRanksResult(retVal.A1, retVal.A2, retVal.A3));
            SvLogger.Debug("OnGetHeroRankLevelByRank Done: sessionID = {0}, Rank = {1}.", sessionID, Rank);
        }

        /// <summary>
        /// Filters heroLevelRank to entries whose 神仙名 equals Name and sends page 1 of that filtered
        /// list. The result holds up to ten matches, not the matching hero's page in the full
        /// ranking. The page total describes the filtered list: 23 matches give 3 pages, and no
        /// match gives 1 page with no entries. OnGetHeroRankLevelByNamePage reaches the later
        /// pages.
        /// </summary>
        public void OnGetHeroRankLevelByName(string Name, short sessionID)
        {
            SvLogger.Debug("OnGetHeroRankLevelByName Start: sessionID = {0}, Name = {1}.", sessionID, Name);
            List<HeroRankInfo> list = heroLevelRank;
            int rank = 1;
            // FindAll returns a new list in ranking order, so the shared cache is not changed.
            list = list.FindAll(h => h.神仙名 == Name);
            // rank is fixed at 1, so this always gives page 1 of the filtered list.
            int page = GetPage(list.Count, RankPageSize, rank);
            int pages = 0;
            list = this.GetPage<HeroRankInfo>(ref page, RankPageSize, list, out pages);
            MiscProtocolServer.HeroRankInfoList rankInfoList = new MiscProtocolServer.HeroRankInfoList();
            foreach (HeroRankInfo rankInfo in list)
            {
                MiscProtocolServer.HeroRankInfo mRankInfo = new MiscProtocolServer.HeroRankInfo();
                Convertor.HeroRankConvertor(rankInfo, ref mRankInfo);
                rankInfoList.Add(mRankInfo);
            }

            VaryParameters<int, int, MiscProtocolServer.HeroRankInfoList> retVal = new VaryParameters<int, int, MiscProtocolServer.HeroRankInfoList>();
            retVal.A1 = pages;
            retVal.A2 = page;
            retVal.A3 = rankInfoList;
            if (retVal != null) MiscNetwork.Instance.SvSendMsg(sessionID, MiscCallback.SendCallback.HeroRanksResult(retVal.A1, retVal.A2, retVal.A3));
            SvLogger.Debug("OnGetHeroRankLevelByName Doen: sessionID = {0}, Name = {1}.", sessionID, Name);
        }

        /// <summary>
        /// By-rank lookup over heroForceRank, with the same range handling as the level version.
        /// </summary>
        public void OnGetHeroRankForceByRank(int Rank, short sessionID)
        {
            SvLogger.Debug("OnGetHeroRankForceByRank Start: sessionID = {0}, Rank = {1}.", sessionID, Rank);
            List<HeroRankInfo> list = heroForceRank;
            int page = GetPage(list.Count, RankPageSize, Rank);
            int pages = 0;
            list = this.GetPage<HeroRankInfo>(ref page, RankPageSize, list, out pages);
            MiscProtocolServer.HeroRankInfoList rankInfoList = new MiscProtocolServer.HeroRankInfoList();
            foreach (HeroRankInfo rankInfo in list)
            {
                MiscProtocolServer.HeroRankInfo mRankInfo = new MiscProtocolServer.HeroRankInfo();
                Convertor.HeroRankConvertor(rankInfo, ref mRankInfo);
                rankInfoList.Add(mRankInfo);
            }

            VaryParameters<int, int, MiscProtocolServer.HeroRankInfoList> retVal = new VaryParameters<int, int, MiscProtocolServer.HeroRankInfoList>();
            retVal.A1 = pages;
            retVal.A2 = page;
            retVal.A3 = rankInfoList;
            if (retVal != null) MiscNetwork.Instance.SvSendMsg(sessionID, MiscCallback.SendCallback.HeroRanksResult(retVal.A1, retVal.A2, retVal.A3));
            SvLogger.Debug("OnGetHeroRankForceByRank Doen: sessionID = {0}, Rank = {1}.", sessionID, Rank);
        }

        /// <summary>
        /// Filters heroForceRank on 神仙名 and always sends page 1 of the matches, as the level
        /// version does.
        /// </summary>
        public void OnGetHeroRankForceByName(string Name, short sessionID)
        {
            SvLogger.Debug("OnGetHeroRankForceByName Start: sessionID = {0}, Name = {1}.", sessionID, Name);
            List<HeroRankInfo> list = heroForceRank;
            int rank = 1;
            list = list.FindAll(h => h.神仙名 == Name);
            int page = GetPage(list.Count, RankPageSize, rank);
            int pages = 0;
            list = this.GetPage<HeroRankInfo>(ref page, RankPageSize, list, out pages);
            MiscProtocolServer.HeroRankInfoList rankInfoList = new MiscProtocolServer.HeroRankInfoList();
            foreach (HeroRankInfo rankInfo in list)
            {
                MiscProtocolServer.HeroRankInfo mRankInfo = new MiscProtocolServer.HeroRankInfo();
                Convertor.HeroRankConvertor(rankInfo, ref mRankInfo);
                rankInfoList.Add(mRankInfo);
            }

            VaryParameters<int, int, MiscProtocolServer.HeroRankInfoList> retVal = new VaryParameters<int, int, MiscProtocolServer.HeroRankInfoList>();
            retVal.A1 = pages;
            retVal.A2 = page;
            retVal.A3 = rankInfoList;
            if (retVal != null) MiscNetwork.Instance.SvSendMsg(sessionID, MiscCallback.SendCallback.HeroRanksResult(retVal.A1, retVal.A2, retVal.A3));
            SvLogger.Debug("OnGetHeroRankForceByName Doen: sessionID = {0}, Name = {1}.", sessionID, Name);
        }

        /// <summary>
        /// By-rank lookup over heroBrainsRank, with the same range handling as the level version.
        /// </summary>
        public void OnGetHeroRankBrainsByRank(int Rank, short sessionID)
        {
            SvLogger.Debug("OnGetHeroRankBrainsByRank Start: sessionID = {0}, Rank = {1}.", sessionID, Rank);
            List<HeroRankInfo> list = heroBrainsRank;
            int page = GetPage(list.Count, RankPageSize, Rank);
            int pages = 0;
            list = this.GetPage<HeroRankInfo>(ref page, RankPageSize, list, out pages);
            MiscProtocolServer.HeroRankInfoList rankInfoList = new MiscProtocolServer.HeroRankInfoList();
            foreach (HeroRankInfo rankInfo in list)
            {
                MiscProtocolServer.HeroRankInfo mRankInfo = new MiscProtocolServer.HeroRankInfo();
                Convertor.HeroRankConvertor(rankInfo, ref mRankInfo);
                rankInfoList.Add(mRankInfo);
            }

            VaryParameters<int, int, MiscProtocolServer.HeroRankInfoList> retVal = new VaryParameters<int, int, MiscProtocolServer.HeroRankInfoList>();
            retVal.A1 = pages;
            retVal.A2 = page;
            retVal.A3 = rankInfoList;
            if (retVal != null) MiscNetwork.Instance.SvSendMsg(sessionID, MiscCallback.SendCallback.HeroRanksResult(retVal.A1, retVal.A2, retVal.A3));
            SvLogger.Debug("OnGetHeroRankBrainsByRank Doen: sessionID = {0}, Rank = {1}.", sessionID, Rank);
        }

        /// <summary>
        /// Filters heroBrainsRank on 神仙名 and always sends page 1 of the matches.
        /// </summary>
        public void OnGetHeroRankBrainsByName(string Name, short sessionID)
        {
            SvLogger.Debug("OnGetHeroRankBrainsByName Start: sessionID = {0}, Name = {1}.", sessionID, Name);
            List<HeroRankInfo> list = heroBrainsRank;
            int rank = 1;
            list = list.FindAll(h => h.神仙名 == Name);
            int page = GetPage(list.Count, RankPageSize, rank);
            int pages = 0;
            list = this.GetPage<HeroRankInfo>(ref page, RankPageSize, list, out pages);
            MiscProtocolServer.HeroRankInfoList rankInfoList = new MiscProtocolServer.HeroRankInfoList();
            foreach (HeroRankInfo rankInfo in list)
            {
                MiscProtocolServer.HeroRankInfo mRankInfo = new MiscProtocolServer.HeroRankInfo();
                Convertor.HeroRankConvertor(rankInfo, ref mRankInfo);
                rankInfoList.Add(mRankInfo);
            }

            VaryParameters<int, int, MiscProtocolServer.HeroRankInfoList> retVal = new VaryParameters<int, int, MiscProtocolServer.HeroRankInfoList>();
            retVal.A1 = pages;
            retVal.A2 = page;
            retVal.A3 = rankInfoList;
            if (retVal != null) MiscNetwork.Instance.SvSendMsg(sessionID, MiscCallback.SendCallback.HeroRanksResult(retVal.A1, retVal.A2, retVal.A3));
            SvLogger.Debug("OnGetHeroRankBrainsByName Doen: sessionID = {0}, Name = {1}.", sessionID, Name);
        }

        /// <summary>
        /// By-rank lookup over heroInteriorRank, with the same range handling as the level version.
        /// </summary>
        public void OnGetHeroRankInteriorByRank(int Rank, short sessionID)
        {
            SvLogger.Debug("OnGetHeroRankInteriorByRank Start: sessionID = {0}, Rank = {1}.", sessionID, Rank);
            List<HeroRankInfo> list = heroInteriorRank;
            int page = GetPage(list.Count, RankPageSize, Rank);
            int pages = 0;
            list = this.GetPage<HeroRankInfo>(ref page, RankPageSize, list, out pages);
            MiscProtocolServer.HeroRankInfoList rankInfoList = new MiscProtocolServer.HeroRankInfoList();
            foreach (HeroRankInfo rankInfo in list)
            {
                MiscProtocolServer.HeroRankInfo mRankInfo = new MiscProtocolServer.HeroRankInfo();
                Convertor.HeroRankConvertor(rankInfo, ref mRankInfo);
                rankInfoList.Add(mRankInfo);
            }

            VaryParameters<int, int, MiscProtocolServer.HeroRankInfoList> retVal = new VaryParameters<int, int, MiscProtocolServer.HeroRankInfoList>();
            retVal.A1 = pages;
            retVal.A2 = page;
            retVal.A3 = rankInfoList;
            if (retVal != null) MiscNetwork.Instance.SvSendMsg(sessionID, MiscCallback.SendCallback.HeroRanksResult(retVal.A1, retVal.A2, retVal.A3));
            SvLogger.Debug("OnGetHeroRankInteriorByRank Done: sessionID = {0}, Rank = {1}.", sessionID, Rank);
        }

        /// <summary>
        /// Filters heroInteriorRank on 神仙名 and always sends page 1 of the matches.
        /// </summary>
        public void OnGetHeroRankInteriorByName(string Name, short sessionID)
        {
            SvLogger.Debug("OnGetHeroRankInteriorByName Start: sessionID = {0}, Name = {1}.", sessionID, Name);
            List<HeroRankInfo> list = heroInteriorRank;
            int rank = 1;
            list = list.FindAll(h => h.神仙名 == Name);
            int page = GetPage(list.Count, RankPageSize, rank);
            int pages = 0;
            list = this.GetPage<HeroRankInfo>(ref page, RankPageSize, list, out pages);
            MiscProtocolServer.HeroRankInfoList rankInfoList = new MiscProtocolServer.HeroRankInfoList();
            foreach (HeroRankInfo rankInfo in list)
            {
                MiscProtocolServer.HeroRankInfo mRankInfo = new MiscProtocolServer.HeroRankInfo();
                Convertor.HeroRankConvertor(rankInfo, ref mRankInfo);
                rankInfoList.Add(mRankInfo);
            }

            VaryParameters<int, int, MiscProtocolServer.HeroRankInfoList> retVal = new VaryParameters<int, int, MiscProtocolServer.HeroRankInfoList>();
            retVal.A1 = pages;
            retVal.A2 = page;
            retVal.A3 = rankInfoList;
            if (retVal != null) MiscNetwork.Instance.SvSendMsg(sessionID, MiscCallback.SendCallback.HeroRanksResult(retVal.A1, retVal.A2, retVal.A3));
            SvLogger.Debug("OnGetHeroRankInteriorByName Done: sessionID = {0}, Name = {1}.", sessionID, Name);
        }

        /// <summary>
        /// By-rank lookup over heroGenGuRank, with the same range handling as the level version.
        /// </summary>
        public void OnGetHeroRankGenGuByRank(int Rank, short sessionID)
        {
            SvLogger.Debug("OnGetHeroRankGenGuByRank Start: sessionID = {0}, Rank = {1}.", sessionID, Rank);
            List<HeroRankInfo> list = heroGenGuRank;
            int page = GetPage(list.Count, RankPageSize, Rank);
            int pages = 0;
            list = this.GetPage<HeroRankInfo>(ref page, RankPageSize, list, out pages);
            MiscProtocolServer.HeroRankInfoList rankInfoList = new MiscProtocolServer.HeroRankInfoList();
            foreach (HeroRankInfo rankInfo in list)
            {
                MiscProtocolServer.HeroRankInfo mRankInfo = new MiscProtocolServer.HeroRankInfo();
                Convertor.HeroRankConvertor(rankInfo, ref mRankInfo);
                rankInfoList.Add(mRankInfo);
            }

            VaryParameters<int, int, MiscProtocolServer.HeroRankInfoList> retVal = new VaryParameters<int, int, MiscProtocolServer.HeroRankInfoList>();
            retVal.A1 = pages;
            retVal.A2 = page;
            retVal.A3 = rankInfoList;
            if (retVal != null) MiscNetwork.Instance.SvSendMsg(sessionID, MiscCallback.SendCallback.HeroRanksResult(retVal.A1, retVal.A2, retVal.A3));
            SvLogger.Debug("OnGetHeroRankGenGuByRank Done: sessionID = {0}, Rank = {1}.", sessionID, Rank);
        }

        /// <summary>
        /// Filters heroGenGuRank on 神仙名 and always sends page 1 of the matches.
        /// </summary>
        public void OnGetHeroRankGenGuByName(string Name, short sessionID)
        {
            SvLogger.Debug("OnGetHeroRankGenGuByName Start: sessionID = {0}, Name = {1}.", sessionID, Name);
            List<HeroRankInfo> list = heroGenGuRank;
            int rank = 1;
            list = list.FindAll(h => h.神仙名 == Name);
            int page = GetPage(list.Count, RankPageSize, rank);
            int pages = 0;
            list = this.GetPage<HeroRankInfo>(ref page, RankPageSize, list, out pages);
            MiscProtocolServer.HeroRankInfoList rankInfoList = new MiscProtocolServer.HeroRankInfoList();
            foreach (HeroRankInfo rankInfo in list)
            {
                MiscProtocolServer.HeroRankInfo mRankInfo = new MiscProtocolServer.HeroRankInfo();
                Convertor.HeroRankConvertor(rankInfo, ref mRankInfo);
                rankInfoList.Add(mRankInfo);
            }

            VaryParameters<int, int, MiscProtocolServer.HeroRankInfoList> retVal = new VaryParameters<int, int, MiscProtocolServer.HeroRankInfoList>();
            retVal.A1 = pages;
            retVal.A2 = page;
            retVal.A3 = rankInfoList;
            if (retVal != null) MiscNetwork.Instance.SvSendMsg(sessionID, MiscCallback.SendCallback.HeroRanksResult(retVal.A1, retVal.A2, retVal.A3));
            SvLogger.Debug("OnGetHeroRankGenGuByName Done: sessionID = {0}, Name = {1}.", sessionID, Name);
        }

        /// <summary>
        /// Pages through the same 神仙名 filter as OnGetHeroRankLevelByName, but at a page the client
        /// chooses, clamped to the filtered list's range. Example: 23 matches and Page 5 give pages
        /// = 3 and a clamped page of 3, holding matches 21 to 23.
        /// </summary>
        public void OnGetHeroRankLevelByNamePage(string Name, int Page, short sessionID)
        {
            SvLogger.Debug("OnGetHeroRankLevelByNamePage Start: sessionID = {0}, Name = {1}, Page = {2}.", sessionID, Name, Page);
            List<HeroRankInfo> list = heroLevelRank;
            list = list.FindAll(h => h.神仙名 == Name);
            int pages = 0;
            list = this.GetPage<HeroRankInfo>(ref Page, RankPageSize, list, out pages);
            MiscProtocolServer.HeroRankInfoList rankInfoList = new MiscProtocolServer.HeroRankInfoList();
            foreach (HeroRankInfo rankInfo in list)
            {
                MiscProtocolServer.HeroRankInfo mRankInfo = new MiscProtocolServer.HeroRankInfo();
                Convertor.HeroRankConvertor(rankInfo, ref mRankInfo);
                rankInfoList.Add(mRankInfo);
            }

            VaryParameters<int, int, MiscProtocolServer.HeroRankInfoList> retVal = new VaryParameters<int, int, MiscProtocolServer.HeroRankInfoList>();
            retVal.A1 = pages;
            retVal.A2 = Page;
            retVal.A3 = rankInfoList;
            if (retVal != null) MiscNetwork.Instance.SvSendMsg(sessionID, MiscCallback.SendCallback.HeroRanksResult(retVal.A1, retVal.A2, retVal.A3));
            SvLogger.Debug("OnGetHeroRankLevelByNamePage Done: sessionID = {0}, Name = {1}, Page = {2}.", sessionID, Name, Page);
        }

        /// <summary>
        /// Reads the city ranking by population.
        /// </summary>
        public void OnGetCityRank(int Page, short sessionID)
        {
            SvLogger.Debug("OnGetCityRank Start: sessionID = {0}, Page = {1}.", sessionID, Page);
            // Reads cityRank, which load code 9 fills. The paging is the same as in the guild and
            // hero page handlers.
            List<CityRankInfo> tempCityRank = cityRank; //读取全部城池排名信息。
            int pages = 0;
            tempCityRank = this.GetPage<CityRankInfo>(ref Page, RankPageSize, tempCityRank, out pages);
            MiscProtocolServer.CityRankInfoList cityRankInfoList = new MiscProtocolServer.CityRankInfoList();
            foreach (CityRankInfo rankInfo in tempCityRank)
            {
                MiscProtocolServer.CityRankInfo mRankInfo = new MiscProtocolServer.CityRankInfo();
                Convertor.CityRankConvertor(rankInfo, ref mRankInfo);
                cityRankInfoList.Add(mRankInfo);
            }

            VaryParameters<int, MiscProtocolServer.CityRankInfoList> retVal = new VaryParameters<int, MiscProtocolServer.CityRankInfoList>();
            retVal.A1 = pages;
            retVal.A2 = cityRankInfoList;
            if (retVal != null) MiscNetwork.Instance.SvSendMsg(sessionID, MiscCallback.SendCallback.CityRanksResult(retVal.A1, Page, retVal.A2));
            SvLogger.Debug("OnGetCityRank Done: sessionID = {0}, Page = {1}.", sessionID, Page);
        }

        /// <summary>
        /// Sends the cityRank page that holds the given rank, using list position as the rank.
        /// Ranks outside the list are pulled to the first or last page.
        /// </summary>
        public void OnGetCityRankByRank(int Rank, short sessionID)
        {
            SvLogger.Debug("OnGetCityRankByRank Start: sessionID = {0}, Rank = {1}.", sessionID, Rank);
            List<CityRankInfo> list = cityRank;
            int page = GetPage(list.Count, RankPageSize, Rank);
            int pages = 0;
            list = this.GetPage<CityRankInfo>(ref page, RankPageSize, list, out pages);
            MiscProtocolServer.CityRankInfoList rankInfoList = new MiscProtocolServer.CityRankInfoList();
            foreach (CityRankInfo rankInfo in list)
            {
                MiscProtocolServer.CityRankInfo mRankInfo = new MiscProtocolServer.CityRankInfo();
                Convertor.CityRankConvertor(rankInfo, ref mRankInfo);
                rankInfoList.Add(mRankInfo);
            }

            VaryParameters<int, int, MiscProtocolServer.CityRankInfoList> retVal = new VaryParameters<int, int, MiscProtocolServer.CityRankInfoList>();
            retVal.A1 = pages;
            retVal.A2 = page;
            retVal.A3 = rankInfoList;
            if (retVal != null) MiscNetwork.Instance.SvSendMsg(sessionID, MiscCallback.SendCallback.CityRanksResult(retVal.A1, retVal.A2, retVal.A3));
            SvLogger.Debug("OnGetCityRankByRank Done: sessionID = {0}, Rank = {1}.", sessionID, Rank);
        }

        /// <summary>
        /// Finds the first city whose 城池名 equals Name exactly and sends the page that holds it. An
        /// unknown name falls back to rank 1 and so to page 1. Example: a city at index 9 has rank
        /// 10 and stays on page 1.
        /// </summary>
        public void OnGetCityRankByName(string Name, short sessionID)
        {
            SvLogger.Debug("OnGetCityRankByName Start: sessionID = {0}, Name = {1}.", sessionID, Name);
            List<CityRankInfo> list = cityRank;
            int rank = Math.Max(list.FindIndex(r => r.城池名 == Name) + 1, 1);
            int page = GetPage(list.Count, RankPageSize, rank);
            int pages = 0;
            list = this.GetPage<CityRankInfo>(ref page, RankPageSize, list, out pages);
            MiscProtocolServer.CityRankInfoList rankInfoList = new MiscProtocolServer.CityRankInfoList();
            foreach (CityRankInfo rankInfo in list)
            {
                MiscProtocolServer.CityRankInfo mRankInfo = new MiscProtocolServer.CityRankInfo();
                Convertor.CityRankConvertor(rankInfo, ref mRankInfo);
                rankInfoList.Add(mRankInfo);
            }

            VaryParameters<int, int, MiscProtocolServer.CityRankInfoList> retVal = new VaryParameters<int, int, MiscProtocolServer.CityRankInfoList>();
            retVal.A1 = pages;
            retVal.A2 = page;
            retVal.A3 = rankInfoList;
            if (retVal != null) MiscNetwork.Instance.SvSendMsg(sessionID, MiscCallback.SendCallback.CityRanksResult(retVal.A1, retVal.A2, retVal.A3));
            SvLogger.Debug("OnGetCityRankByName Done: sessionID = {0}, Name = {1}.", sessionID, Name);
        }

    }
}
