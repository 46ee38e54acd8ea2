/*
 * Defines the guild data model. It has the full Guild, which extends GuildLite with text, relation
 * lists, members, logs, assets, ledgers, skills, buffs and a goods bag. Alongside it are many
 * small serializable records for logs, audits, invites, reports, configuration rows,
 * contributions, skills, buffs and goods. Most scalar properties are plain get/set wrappers tagged
 * with a DataField name; the few without a tag are noted where they occur. In Guild only GoodsBag
 * is created with the object, and every other collection stays null until assigned.
 */
using System;
using System.Collections.Generic;

using ServerUtility;

namespace MiscServer
{
    [Serializable]
    public class Guild : GuildLite
    {
        /// <summary>
        /// Keyed by goods ID. AddGuildGoods is the only code here that inserts, and it stores each
        /// entry under its own GoodsID.
        /// </summary>
        public Dictionary<int, GuildGoods> GoodsBag = new Dictionary<int, GuildGoods>();


        /// <summary>
        /// Returns the entry for goodsid, or null when the bag has none. Checking ContainsKey first
        /// avoids the KeyNotFoundException that the dictionary indexer would throw.
        /// </summary>
        public GuildGoods GetGuildGoods(int goodsid)
        {
            if (GoodsBag.ContainsKey(goodsid)) return GoodsBag[goodsid];
            else return null;
        }

        /// <summary>
        /// On first use this creates the entry with GuildId set to this guild's Id; otherwise it
        /// adds num to the existing count. Example: on an empty bag, AddGuildGoods(5, 3) creates
        /// Num 3, and a later AddGuildGoods(5, 2) raises it to 5. num is not range-checked, so a
        /// negative value lowers the count. The returned object is the one stored in the bag, so
        /// changes made through it show up there.
        /// </summary>
        public GuildGoods AddGuildGoods(int goodsid, int num)
        {
            GuildGoods a = GetGuildGoods(goodsid);
            if (a == null)
            {
                a = new GuildGoods();
                a.GoodsID = goodsid;
                a.GuildId = Id;
                a.Num = num;
                GoodsBag.Add(goodsid, a);
            }
            else
                a.Num += num;
            return a;
        }
        /// <summary>
        /// Brief and Bulletin are free text stored as given, with no length or null checks.
        /// </summary>
        private string brief;

        [DataField("brief")]
        public string Brief
        {
            get { return brief; }
            set { brief = value; }
        }

        private string bulletin;

        [DataField("bulletin")]
        public string Bulletin
        {
            get { return bulletin; }
            set { bulletin = value; }
        }

        /// <summary>
        /// Friends, Neutrals and Enemies hold GuildLite, the lighter base type, rather than full
        /// Guild objects.
        /// </summary>
        private List<GuildLite> friends;
        public List<GuildLite> Friends
        {
            get { return friends; }
            set { friends = value; }
        }

        private List<GuildLite> neutrals;
        public List<GuildLite> Neutrals
        {
            get { return neutrals; }
            set { neutrals = value; }
        }

        private List<GuildLite> enemies;
        public List<GuildLite> Enemies
        {
            get { return enemies; }
            set { enemies = value; }
        }

        /// <summary>
        /// Counted from Members on every read, so it throws NullReferenceException until Members is
        /// assigned. It is neither stored nor tagged with a DataField.
        /// </summary>
        public long MemberCount { get { return Members.Count; } }
        private List<Member> members;

        public List<Member> Members
        {
            get { return members; }
            set { members = value; }
        }

        private List<GuildLog> log;
        public List<GuildLog> Log
        {
            get { return log; }
            set { log = value; }
        }

        private List<AuditItem> audits;
        public List<AuditItem> Audits
        {
            get { return audits; }
            set { audits = value; }
        }

        private List<InviteItem> invites;
        public List<InviteItem> Invites
        {
            get { return invites; }
            set { invites = value; }
        }
        private List<GuildReport> reports;

        public List<GuildReport> Reports
        {
            get { return reports; }
            set { reports = value; }
        }
        /// <summary>
        /// A single GuildAsset rather than a list, and null until set.
        /// </summary>
        private GuildAsset asset;

        public GuildAsset Asset
        {
            get { return asset; }
            set { asset = value; }
        }

        /// <summary>
        /// The income and payout ledgers share the GuildManifest row type, so only the list a row
        /// sits in tells them apart.
        /// </summary>
        private List<GuildManifest> incomeManifest;
        public List<GuildManifest> IncomeManifest
        {
            get { return incomeManifest; }
            set { incomeManifest = value; }
        }

        private List<GuildManifest> payoutManifest;
        public List<GuildManifest> PayoutManifest
        {
            get { return payoutManifest; }
            set { payoutManifest = value; }
        }

        private List<GuildSkill> skills;
        public List<GuildSkill> Skills
        {
            get { return skills; }
            set { skills = value; }
        }
        private List<GuildHRLog> hrlog;
        public List<GuildHRLog> HRLog
        {
            get { return hrlog; }
            set { hrlog = value; }
        }

        /// <summary>
        /// Entries can be copied with GuildElohimBuff.DeepClone when a separate object is wanted.
        /// </summary>
        private List<GuildElohimBuff> _lElohimBuffLst;
        public List<GuildElohimBuff> ElohimBuffLst
        {
            get { return _lElohimBuffLst; }
            set { _lElohimBuffLst = value; }
        }
    }

    /// <summary>
    /// A named log entry with its timestamp; both properties carry DataField names.
    /// </summary>
    [Serializable]
    public class GuildLog
    {

        private string name;
        [DataField("name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private DateTime logTime;
        [DataField("logTime")]
        public DateTime LogTime
        {
            get { return logTime; }
            set { logTime = value; }
        }
    }
    /// <summary>
    /// Shaped like GuildLog, but with an integer Id and the entry text kept in Log.
    /// </summary>
    [Serializable]
    public class GuildHRLog
    {

        private int id;
        [DataField("id")]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        private string log;
        [DataField("log")]
        public string Log
        {
            get { return log; }
            set { log = value; }
        }

        private DateTime logTime;
        [DataField("logTime")]
        public DateTime LogTime
        {
            get { return logTime; }
            set { logTime = value; }
        }
    }
    /// <summary>
    /// Pairs a user ID with a creation time; Guild.Audits holds a list of these.
    /// </summary>
    [Serializable]
    public class AuditItem
    {
        private int userId;

        [DataField("userId")]
        public int UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        private DateTime createTime;
        [DataField("createTime")]
        public DateTime CreateTime
        {
            get { return createTime; }
            set { createTime = value; }
        }
    }

    /// <summary>
    /// Records guild, user and invite IDs plus the invite time. The three IDs are independent ints,
    /// and nothing here enforces a link between them.
    /// </summary>
    [Serializable]
    public class InviteItem
    {
        private int guildId;

        [DataField("guildId")]
        public int GuildId
        {
            get { return guildId; }
            set { guildId = value; }
        }

        private int userId;

        [DataField("userId")]
        public int UserId
        {
            get { return userId; }
            set { userId = value; }
        }
        private int inviteId;

        [DataField("inviteId")]
        public int InviteId
        {
            get { return inviteId; }
            set { inviteId = value; }
        }
        private DateTime inviteTime;
        [DataField("inviteTime")]
        public DateTime InviteTime
        {
            get { return inviteTime; }
            set { inviteTime = value; }
        }
    }
    /// <summary>
    /// Pairs a role number with a right number; this class gives neither value a meaning or a
    /// range.
    /// </summary>
    [Serializable]
    public class GuildRight
    {
        private int role;

        [DataField("role")]
        public int Role
        {
            get { return role; }
            set { role = value; }
        }

        private int right;

        [DataField("right")]
        public int Right
        {
            get { return right; }
            set { right = value; }
        }
    }
    /// <summary>
    /// The DataField names carry an elohim prefix (elohimFaction, elohimID, elohimName), while the
    /// properties are plain Faction, ID and Name.
    /// </summary>
    [Serializable]
    public class Elohim
    {
        private int faction;

        [DataField("elohimFaction")]
        public int Faction
        {
            get { return faction; }
            set { faction = value; }
        }

        private int id;

        [DataField("elohimID")]
        public int ID
        {
            get { return id; }
            set { id = value; }
        }


        private string name;

        [DataField("elohimName")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

    }
    /// <summary>
    /// A configuration row holding a level and integer settings: population, reputation, limits and
    /// a maximum quest count, then one value per role name. Every value is stored as given, with no
    /// checks.
    /// </summary>
    [Serializable]
    public class GuildConfig
    {
        private int level;

        [DataField("level")]
        public int Level
        {
            get { return level; }
            set { level = value; }
        }

        private int population;

        [DataField("population")]
        public int Population
        {
            get { return population; }
            set { population = value; }
        }
        private int reputation;
        [DataField("reputation")]
        public int Reputation
        {
            get { return reputation; }
            set { reputation = value; }
        }

        private int populationlimitation;
        [DataField("populationlimitation")]
        public int PopulationLimitation
        {
            get { return populationlimitation; }
            set { populationlimitation = value; }
        }

        private int skilllimitation;
        [DataField("skilllimitation")]
        public int SkillLimitation
        {
            get { return skilllimitation; }
            set { skilllimitation = value; }
        }

        private int maxquests;
        [DataField("maxquests")]
        public int MaxQuests
        {
            get { return maxquests; }
            set { maxquests = value; }
        }

        private int herolevel;
        [DataField("herolevel")]
        public int HeroLevel
        {
            get { return herolevel; }
            set { herolevel = value; }
        }

        /// <summary>
        /// From Chairman down to Member there is one int per role name; the class assigns them no
        /// units.
        /// </summary>
        private int chairman;

        [DataField("chairman")]
        public int Chairman
        {
            get { return chairman; }
            set { chairman = value; }
        }

        private int vicechairman;

        [DataField("vicechairman")]
        public int ViceChairman
        {
            get { return vicechairman; }
            set { vicechairman = value; }
        }

        private int official;

        [DataField("official")]
        public int Official
        {
            get { return official; }
            set { official = value; }
        }

        private int leader;

        [DataField("leader")]
        public int Leader
        {
            get { return leader; }
            set { leader = value; }
        }

        private int member;

        [DataField("member")]
        public int Member
        {
            get { return member; }
            set { member = value; }
        }
    }
    /// <summary>
    /// One guild report, tied to a guild by GuildId, with category, title, text fields for start
    /// and occurrence, users and the opposing guild.
    /// </summary>
    [Serializable]
    public class GuildReport
    {
        /// <summary>
        /// A public field with no DataField tag, starting at -1; nothing in this class changes it.
        /// </summary>
        public long AutoCleanContentTimerID = -1;
        private int reportId;

        [DataField("id")]
        public int ReportId
        {
            get { return reportId; }
            set { reportId = value; }
        }

        private int guildId;

        [DataField("guildid")]
        public int GuildId
        {
            get { return guildId; }
            set { guildId = value; }
        }

        private string category;

        [DataField("category")]
        public string Category
        {
            get { return category; }
            set { category = value; }
        }

        private string title;

        [DataField("title")]
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Start, StartPos, Occur and OccurPos are all strings, so whatever they hold is kept as
        /// text.
        /// </summary>
        private string start;

        [DataField("start")]
        public string Start
        {
            get { return start; }
            set { start = value; }
        }

        private string startPos;

        [DataField("startPos")]
        public string StartPos
        {
            get { return startPos; }
            set { startPos = value; }
        }

        private string occur;

        [DataField("occur")]
        public string Occur
        {
            get { return occur; }
            set { occur = value; }
        }

        private string occurPos;

        [DataField("occurPos")]
        public string OccurPos
        {
            get { return occurPos; }
            set { occurPos = value; }
        }

        /// <summary>
        /// Content has no DataField tag. Its getter passes the field through HTBaseFunc.NullToStr
        /// instead of returning it as stored.
        /// </summary>
        private string content;

        public string Content
        {
            get { return ServerUtility.HTBaseFunc.NullToStr(content); }
            set { content = value; }
        }

        /// <summary>
        /// BlobContent is also untagged. It returns the same array reference it was given, so
        /// changes to that array show through the report.
        /// </summary>
        private byte[] blobContent;

        public byte[] BlobContent
        {
            get { return blobContent; }
            set { blobContent = value; }
        }

        private DateTime createTime;

        [DataField("createTime")]
        public DateTime CreateTime
        {
            get { return createTime; }
            set { createTime = value; }
        }

        private string startUser;

        [DataField("startUser")]
        public string StartUser
        {
            get { return startUser; }
            set { startUser = value; }
        }

        private string occurUser;

        [DataField("occurUser")]
        public string OccurUser
        {
            get { return occurUser; }
            set { occurUser = value; }
        }

        private string opponentGuild;

        [DataField("opponentGuild")]
        public string OpponentGuild
        {
            get { return opponentGuild; }
            set { opponentGuild = value; }
        }
    }
    /// <summary>
    /// Gold is a long while Money is an int, so the two have different ranges; ProfitTime is kept
    /// alongside them.
    /// </summary>
    [Serializable]
    public class GuildAsset
    {
        private long gold;

        [DataField("gold")]
        public long Gold
        {
            get { return gold; }
            set { gold = value; }
        }
        private int money;

        [DataField("money")]
        public int Money
        {
            get { return money; }
            set { money = value; }
        }

        private DateTime profittime;

        [DataField("profittime")]
        public DateTime ProfitTime
        {
            get { return profittime; }
            set { profittime = value; }
        }
    }
    /// <summary>
    /// One ledger row holding the user, category, Unit, a long Amount and the time. The DataField
    /// name create_ts maps to CreateTime.
    /// </summary>
    [Serializable]
    public class GuildManifest
    {
        private int userid;

        [DataField("userid")]
        public int UserId
        {
            get { return userid; }
            set { userid = value; }
        }
        private string category;

        [DataField("category")]
        public string Category
        {
            get { return category; }
            set { category = value; }
        }
        private int unit;

        [DataField("unit")]
        public int Unit
        {
            get { return unit; }
            set { unit = value; }
        }
        private long amount;

        [DataField("amount")]
        public long Amount
        {
            get { return amount; }
            set { amount = value; }
        }
        private DateTime create_ts;
        [DataField("create_ts")]
        public DateTime CreateTime
        {
            get { return create_ts; }
            set { create_ts = value; }
        }
    }
    /// <summary>
    /// A member's contribution totals; Member.Contributor holds one of these. Cost and Gold are
    /// longs, and Money is an int.
    /// </summary>
    [Serializable]
    public class GuildContributor
    {

        private long cost;
        [DataField("cost")]
        public long Cost
        {
            get { return cost; }
            set { cost = value; }
        }
        private long gold;

        [DataField("gold")]
        public long Gold
        {
            get { return gold; }
            set { gold = value; }
        }
        private int money;

        [DataField("money")]
        public int Money
        {
            get { return money; }
            set { money = value; }
        }
    }
    /// <summary>
    /// One contribution event with user, category, cost and time; Member.ContributorHistory holds a
    /// list of these.
    /// </summary>
    [Serializable]
    public class GuildContributorHistory
    {
        private int userid;

        [DataField("userid")]
        public int UserId
        {
            get { return userid; }
            set { userid = value; }
        }
        private string category;

        [DataField("category")]
        public string Category
        {
            get { return category; }
            set { category = value; }
        }

        private long cost;

        [DataField("cost")]
        public long Cost
        {
            get { return cost; }
            set { cost = value; }
        }
        private DateTime create_ts;
        [DataField("create_ts")]
        public DateTime CreateTime
        {
            get { return create_ts; }
            set { create_ts = value; }
        }
    }
    /// <summary>
    /// A skill definition row holding ID, name and level, price fields, a long fee, research hours,
    /// make minutes and a description. The two durations are plain ints in the units their names
    /// give, and nothing here converts them.
    /// </summary>
    [Serializable]
    public class GuildSkillConfig
    {
        private int skillid;
        [DataField("skillid")]
        public int SkillId
        {
            get { return skillid; }
            set { skillid = value; }
        }
        private string skillname;
        [DataField("skillname")]
        public string SkillName
        {
            get { return skillname; }
            set { skillname = value; }
        }
        private int skilllevel;
        [DataField("skilllevel")]
        public int SkillLevel
        {
            get { return skilllevel; }
            set { skilllevel = value; }
        }
        private int priceunit;
        [DataField("priceunit")]
        public int PriceUnit
        {
            get { return priceunit; }
            set { priceunit = value; }
        }
        private int price;
        [DataField("price")]
        public int Price
        {
            get { return price; }
            set { price = value; }
        }
        private int unit;
        [DataField("unit")]
        public int Unit
        {
            get { return unit; }
            set { unit = value; }
        }
        private long fee;
        [DataField("fee")]
        public long Fee
        {
            get { return fee; }
            set { fee = value; }
        }
        private int researchhours;
        [DataField("researchhours")]
        public int ResearchHours
        {
            get { return researchhours; }
            set { researchhours = value; }
        }
        private int makeminutes;
        [DataField("makeminutes")]
        public int MakeMinutes
        {
            get { return makeminutes; }
            set { makeminutes = value; }
        }
        private string description;
        [DataField("description")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
    }
    /// <summary>
    /// A guild's copy of a skill, tied by GuildId and SkillId, with its own long Price, an int
    /// Status and a FinishTime. No Status values are defined here.
    /// </summary>
    [Serializable]
    public class GuildSkill
    {
        private int guildid;
        [DataField("guildid")]
        public int GuildId
        {
            get { return guildid; }
            set { guildid = value; }
        }
        private int skillid;
        [DataField("skillid")]
        public int SkillId
        {
            get { return skillid; }
            set { skillid = value; }
        }
        private long price;
        [DataField("price")]
        public long Price
        {
            get { return price; }
            set { price = value; }
        }
        private int status;
        [DataField("status")]
        public int Status
        {
            get { return status; }
            set { status = value; }
        }
        private DateTime finishtime;
        [DataField("finishtime")]
        public DateTime FinishTime
        {
            get { return finishtime; }
            set { finishtime = value; }
        }
    }
    /// <summary>
    /// One level-up row pairing a level with gold, money, reputation and member-count figures.
    /// </summary>
    [Serializable]
    public class GuildLevelUpConfig
    {
        private int level;
        [DataField("level")]
        public int Level
        {
            get { return level; }
            set { level = value; }
        }
        private long gold;
        [DataField("gold")]
        public long Gold
        {
            get { return gold; }
            set { gold = value; }
        }
        private int money;
        [DataField("money")]
        public int Money
        {
            get { return money; }
            set { money = value; }
        }
        private long reputation;
        [DataField("reputation")]
        public long Reputation
        {
            get { return reputation; }
            set { reputation = value; }
        }
        private int membercount;
        [DataField("membercount")]
        public int MemberCount
        {
            get { return membercount; }
            set { membercount = value; }
        }
    }
    /// <summary>
    /// The per-member counterpart of GuildSkill, keyed by guild, member and skill IDs, with a
    /// finish time and status.
    /// </summary>
    [Serializable]
    public class MemberSkill
    {
        private int guildid;
        [DataField("guildid")]
        public int GuildId
        {
            get { return guildid; }
            set { guildid = value; }
        }
        private int memberid;
        [DataField("memberid")]
        public int MemberId
        {
            get { return memberid; }
            set { memberid = value; }
        }
        private int skillid;
        [DataField("skillid")]
        public int SkillId
        {
            get { return skillid; }
            set { skillid = value; }
        }
        private DateTime finish;
        [DataField("finish")]
        public DateTime Finish
        {
            get { return finish; }
            set { finish = value; }
        }
        private int status;
        [DataField("status")]
        public int Status
        {
            get { return status; }
            set { status = value; }
        }
    }
    /// <summary>
    /// A buff tied to an elohim ID. The effect value and continue time are strings under data_
    /// DataField names, so any numeric use needs parsing by the caller.
    /// </summary>
    [Serializable]
    public class GuildElohimBuff
    {
        /// <summary>
        /// _iGuildElohimID backs GuildElohimID and _iGuildElohimBuffID backs BuffID; their
        /// DataField names are elohimId and buffID.
        /// </summary>
        private int _iGuildElohimID;

        private int _iGuildElohimBuffID;

        [DataField("elohimId")]
        public int GuildElohimID
        {
            get { return _iGuildElohimID; }
            set { _iGuildElohimID = value; }
        }

        [DataField("buffID")]
        public int BuffID
        {
            get { return _iGuildElohimBuffID; }
            set { _iGuildElohimBuffID = value; }
        }

        private int _iReqFriendLev;

        [DataField("buffReqFriendLev")]
        public int BuffReqFriendLev
        {
            get { return _iReqFriendLev; }
            set { _iReqFriendLev = value; }
        }

        private long _iContributeCost;

        [DataField("contributeCost")]
        public long ContributeCost
        {
            get { return _iContributeCost; }
            set { _iContributeCost = value; }
        }

        private int _iBuffType;

        [DataField("buffType")]
        public int BuffType
        {
            get { return _iBuffType; }
            set { _iBuffType = value; }
        }

        private string _iBuffEffectValue;

        [DataField("data_buffEffect")]
        public string BuffEffectValue
        {
            get { return _iBuffEffectValue; }
            set { _iBuffEffectValue = value; }
        }

        private string _iBUffLastTime;

        [DataField("data_buffContinueTime")]
        public string BuffContinueTime
        {
            get { return _iBUffLastTime; }
            set { _iBUffLastTime = value; }
        }

        private string _sBuffDesc;

        [DataField("buffDesc")]
        public string BuffDesc
        {
            get { return _sBuffDesc; }
            set { _sBuffDesc = value; }
        }

        private string _sBuffName;

        [DataField("buffName")]
        public string BuffName
        {
            get { return _sBuffName; }
            set { _sBuffName = value; }
        }

        /// <summary>
        /// ExpireTime has no DataField tag, unlike the other properties here.
        /// </summary>
        private DateTime expireTime;
        public DateTime ExpireTime
        {
            get{return expireTime;}
            set{expireTime=value;}
        }

        /// <summary>
        /// MemberwiseClone copies each field. All fields are value types or strings, which cannot
        /// be changed in place, so the shallow copy shares no mutable state with its source.
        /// </summary>
        public GuildElohimBuff DeepClone()
        {
            return (GuildElohimBuff)MemberwiseClone();
        }  
    }
    /// <summary>
    /// A goods count for one guild; inside Guild.GoodsBag the GoodsID equals its dictionary key.
    /// Num is an int with no lower bound enforced.
    /// </summary>
    [Serializable]
    public class GuildGoods
    {
        private int guildid;
        [DataField("guildid")]
        public int GuildId
        {
            get { return guildid; }
            set { guildid = value; }
        }

        private int goodsid;
        [DataField("goodsid")]
        public int GoodsID
        {
            get { return goodsid; }
            set { goodsid = value; }
        }
        private int num;
        [DataField("num")]
        public int Num
        {
            get { return num; }
            set { num = value; }
        }
    }
}
