/*
 * Converts guild, ranking, friend, player, guild-member and trade records to and from a sequential
 * binary stream. Each record type has a static Write that emits its fields to an InStream, and a
 * static Read that rebuilds it from an OutStream in exactly the same order. Each list type is an
 * ArrayList subclass framed as an int count followed by that many elements, each encoded by the
 * element type's own Write or Read. Composite records nest lists inside their own field sequence,
 * so a whole record tree is one unbroken stream with no tags or lengths besides the list counts.
 */
using System;
using System.Collections;
using VirtualWorld;

namespace MiscProtocolServer
{
    #region 【结构体】玩家联盟信息
    public class GuildLites : ArrayList
    {
        /// <summary>
        /// Writes the element count and then each entry through GuildLite.Write, which is the
        /// framing GuildLites.Read expects. v must not be null, because v.Count is read first.
        /// </summary>
        public static void Write(InStream ins, GuildLites v)
        {
            ins.WriteInt(v.Count);
            // The typed foreach casts every ArrayList element to GuildLite, so an element of any
            // other type throws InvalidCastException partway through, after the count and earlier
            // elements are already written.
            foreach (GuildLite iter in v)
                GuildLite.Write(ins, iter);
        }
        /// <summary>
        /// Always returns a new list, never a reused one. The loop runs cnt times, so a count of
        /// zero or a negative count yields an empty list and consumes nothing after the count.
        /// </summary>
        public static void Read(OutStream os, out GuildLites v)
        {
            v = new GuildLites();
            int cnt = os.ReadInt();
            for (int i = 0; i < cnt; ++i)
            {
                GuildLite iter;
                GuildLite.Read(os, out iter);
                v.Add(iter);
            }
        }
    }
    #endregion

    #region 【结构体】玩家排行榜信息
    public class HeroRankInfoList : ArrayList
    {
        /// <summary>
        /// Uses the same count-then-elements framing as GuildLites, with HeroRankInfo as the
        /// element codec.
        /// </summary>
        public static void Write(InStream ins, HeroRankInfoList v)
        {
            ins.WriteInt(v.Count);
            foreach (HeroRankInfo iter in v)
                HeroRankInfo.Write(ins, iter);
        }
        /// <summary>
        /// Reads the count, then exactly that many HeroRankInfo entries, in the order they were
        /// written.
        /// </summary>
        public static void Read(OutStream os, out HeroRankInfoList v)
        {
            v = new HeroRankInfoList();
            int cnt = os.ReadInt();
            for (int i = 0; i < cnt; ++i)
            {
                HeroRankInfo iter;
                HeroRankInfo.Read(os, out iter);
                v.Add(iter);
            }
        }
    }
    #endregion

    #region 【结构体】联盟排行榜信息
    /// <summary>
    /// Nine fields, written and read in declaration order: six ints (Rank, Id, Faction, Member,
    /// Level, City) and three strings (Name, Chairman, Reputation). Because the stream carries no
    /// field tags, Write and Read must change together. Moving a field in only one of them shifts
    /// every later value.
    /// </summary>
    public struct GuildRankInfo
    {
        public int Rank;
        public int Id;
        public string Name;
        public int Faction;
        public string Chairman;
        public string Reputation;
        public int Member;
        public int Level;
        public int City;
        /// <summary>
        /// The int and string calls are interleaved. Swapping Name and Faction, for example, would
        /// make the reader read string data as an int.
        /// </summary>
        public static void Write(InStream ins, GuildRankInfo v)
        {
            ins.WriteInt(v.Rank);
            ins.WriteInt(v.Id);
            ins.WriteString(v.Name);
            ins.WriteInt(v.Faction);
            ins.WriteString(v.Chairman);
            ins.WriteString(v.Reputation);
            ins.WriteInt(v.Member);
            ins.WriteInt(v.Level);
            ins.WriteInt(v.City);
        }
        /// <summary>
        /// Starts from new GuildRankInfo(), so any field would keep its zero or null default if its
        /// read were removed, and the fields are then filled in the same order Write used.
        /// </summary>
        public static void Read(OutStream os, out GuildRankInfo v)
        {
            v = new GuildRankInfo();
            v.Rank = os.ReadInt();
            v.Id = os.ReadInt();
            v.Name = os.ReadString();
            v.Faction = os.ReadInt();
            v.Chairman = os.ReadString();
            v.Reputation = os.ReadString();
            v.Member = os.ReadInt();
            v.Level = os.ReadInt();
            v.City = os.ReadInt();
        }
    }
    /// <summary>
    /// A list of two entries is written as the int 2, then twice the sequence of six ints and three
    /// strings that GuildRankInfo.Write produces.
    /// </summary>
    public class GuildRankInfoList : ArrayList
    {
        public static void Write(InStream ins, GuildRankInfoList v)
        {
            ins.WriteInt(v.Count);
            // GuildRankInfo is a struct, so Add boxes a copy. Changing a field on an unboxed local
            // afterwards does not change the stored entry.
            foreach (GuildRankInfo iter in v)
                GuildRankInfo.Write(ins, iter);
        }
        public static void Read(OutStream os, out GuildRankInfoList v)
        {
            v = new GuildRankInfoList();
            int cnt = os.ReadInt();
            for (int i = 0; i < cnt; ++i)
            {
                GuildRankInfo iter;
                GuildRankInfo.Read(os, out iter);
                v.Add(iter);
            }
        }
    }
    #endregion

    #region 【结构体】城市排行榜信息
    /// <summary>
    /// Seven fields on the wire: four ints (Rank, Id, Level, Population) and three strings (Name,
    /// Emperor, Guild), in the order Write lists them.
    /// </summary>
    public struct CityRankInfo
    {
        public int Rank;
        public int Id;
        public string Name;
        public int Level;
        public string Emperor;
        public string Guild;
        public int Population;
        /// <summary>
        /// Field order here is the wire contract that CityRankInfo.Read mirrors. Both string fields
        /// Emperor and Guild sit between Level and Population.
        /// </summary>
        public static void Write(InStream ins, CityRankInfo v)
        {
            ins.WriteInt(v.Rank);
            ins.WriteInt(v.Id);
            ins.WriteString(v.Name);
            ins.WriteInt(v.Level);
            ins.WriteString(v.Emperor);
            ins.WriteString(v.Guild);
            ins.WriteInt(v.Population);
        }
        /// <summary>
        /// Rebuilds the record by reading the seven values back in the same int/string sequence.
        /// </summary>
        public static void Read(OutStream os, out CityRankInfo v)
        {
            v = new CityRankInfo();
            v.Rank = os.ReadInt();
            v.Id = os.ReadInt();
            v.Name = os.ReadString();
            v.Level = os.ReadInt();
            v.Emperor = os.ReadString();
            v.Guild = os.ReadString();
            v.Population = os.ReadInt();
        }
    }
    /// <summary>
    /// Framed as a count followed by CityRankInfo entries, and it shares the same cast and null
    /// rules as the other list types here.
    /// </summary>
    public class CityRankInfoList : ArrayList
    {
        public static void Write(InStream ins, CityRankInfoList v)
        {
            ins.WriteInt(v.Count);
            foreach (CityRankInfo iter in v)
                CityRankInfo.Write(ins, iter);
        }
        public static void Read(OutStream os, out CityRankInfoList v)
        {
            v = new CityRankInfoList();
            int cnt = os.ReadInt();
            for (int i = 0; i < cnt; ++i)
            {
                CityRankInfo iter;
                CityRankInfo.Read(os, out iter);
                v.Add(iter);
            }
        }
    }
    #endregion

    #region 【结构体】好友信息

    /// <summary>
    /// One int Id followed by five strings. Only the first value is numeric, so any reader must
    /// consume exactly one int before the strings.
    /// </summary>
    public struct FItem
    {
        public int Id;
        public string Nick;
        public string Guild;
        public string Reputation;
        public string Status;
        public string Memo;
        /// <summary>
        /// Writes Id first, then Nick, Guild, Reputation, Status and Memo.
        /// </summary>
        public static void Write(InStream ins, FItem v)
        {
            ins.WriteInt(v.Id);
            ins.WriteString(v.Nick);
            ins.WriteString(v.Guild);
            ins.WriteString(v.Reputation);
            ins.WriteString(v.Status);
            ins.WriteString(v.Memo);
        }
        /// <summary>
        /// Reads Id, then the five strings in the order FItem.Write emitted them.
        /// </summary>
        public static void Read(OutStream os, out FItem v)
        {
            v = new FItem();
            v.Id = os.ReadInt();
            v.Nick = os.ReadString();
            v.Guild = os.ReadString();
            v.Reputation = os.ReadString();
            v.Status = os.ReadString();
            v.Memo = os.ReadString();
        }
    }
    /// <summary>
    /// Holds boxed FItem values. An element that is not an FItem makes Write throw at the foreach
    /// cast.
    /// </summary>
    public class FItems : ArrayList
    {
        public static void Write(InStream ins, FItems v)
        {
            ins.WriteInt(v.Count);
            foreach (FItem iter in v)
                FItem.Write(ins, iter);
        }
        /// <summary>
        /// The count read here decides how many FItem records are consumed from the stream.
        /// </summary>
        public static void Read(OutStream os, out FItems v)
        {
            v = new FItems();
            int cnt = os.ReadInt();
            for (int i = 0; i < cnt; ++i)
            {
                FItem iter;
                FItem.Read(os, out iter);
                v.Add(iter);
            }
        }
    }
    #endregion

    #region 【结构体】玩家信息
    /// <summary>
    /// Eighteen string fields from Name to Lord, then the int Friendly, then a nested CityDetails
    /// list. The nested list comes last, so its count sits directly after Friendly on the wire.
    /// </summary>
    public struct UserDetail
    {
        public string Name;
        public string Rank;
        public string Title;
        public string Reputation;
        public string Guild;
        public string Faction;
        public string Level;
        public string Cost;
        public string Cities;
        public string Population;
        public string Heroes;
        public string Lands;
        public string Fields;
        public string Status;
        public string Flag;
        public string Good;
        public string Evil;
        public string Lord;
        public int Friendly;
        public CityDetails CityList;
        /// <summary>
        /// CityList is handed straight to CityDetails.Write after the scalar fields, so the whole
        /// player record and its city list form one contiguous block.
        /// </summary>
        public static void Write(InStream ins, UserDetail v)
        {
            ins.WriteString(v.Name);
            ins.WriteString(v.Rank);
            ins.WriteString(v.Title);
            ins.WriteString(v.Reputation);
            ins.WriteString(v.Guild);
            ins.WriteString(v.Faction);
            ins.WriteString(v.Level);
            ins.WriteString(v.Cost);
            ins.WriteString(v.Cities);
            ins.WriteString(v.Population);
            ins.WriteString(v.Heroes);
            ins.WriteString(v.Lands);
            ins.WriteString(v.Fields);
            ins.WriteString(v.Status);
            ins.WriteString(v.Flag);
            ins.WriteString(v.Good);
            ins.WriteString(v.Evil);
            ins.WriteString(v.Lord);
            ins.WriteInt(v.Friendly);
            // Must stay the final step, and in the same place as the CityDetails.Read call, or the
            // two sides disagree about where the list begins.
            CityDetails.Write(ins, v.CityList);
        }
        /// <summary>
        /// Reads the eighteen strings and Friendly, then delegates to CityDetails.Read, which
        /// assigns CityList through the out field reference.
        /// </summary>
        public static void Read(OutStream os, out UserDetail v)
        {
            v = new UserDetail();
            v.Name = os.ReadString();
            v.Rank = os.ReadString();
            v.Title = os.ReadString();
            v.Reputation = os.ReadString();
            v.Guild = os.ReadString();
            v.Faction = os.ReadString();
            v.Level = os.ReadString();
            v.Cost = os.ReadString();
            v.Cities = os.ReadString();
            v.Population = os.ReadString();
            v.Heroes = os.ReadString();
            v.Lands = os.ReadString();
            v.Fields = os.ReadString();
            v.Status = os.ReadString();
            v.Flag = os.ReadString();
            v.Good = os.ReadString();
            v.Evil = os.ReadString();
            v.Lord = os.ReadString();
            v.Friendly = os.ReadInt();
            CityDetails.Read(os, out v.CityList);
        }
    }
    #endregion

    #region 【结构体】联盟信息
    /// <summary>
    /// Fourteen strings from Id to Money, then three nested lists: Friends, Enemies (both
    /// GuildLites) and Members.
    /// </summary>
    public struct GuildDetail
    {
        public string Id;
        public string Name;
        public string Level;
        public string Creator;
        public string Chairman;
        public string MembersCount;
        public string Cities;
        public string Rank;
        public string Faction;
        public string Reputation;
        public string Brief;
        public string Bulletin;
        public string Gold;
        public string Money;
        public GuildLites Friends;
        public GuildLites Enemies;
        public MemberDetails Members;
        /// <summary>
        /// Friends and Enemies share one format, so swapping their order on one side would not
        /// fail. It would silently exchange the two lists on the other side.
        /// </summary>
        public static void Write(InStream ins, GuildDetail v)
        {
            ins.WriteString(v.Id);
            ins.WriteString(v.Name);
            ins.WriteString(v.Level);
            ins.WriteString(v.Creator);
            ins.WriteString(v.Chairman);
            ins.WriteString(v.MembersCount);
            ins.WriteString(v.Cities);
            ins.WriteString(v.Rank);
            ins.WriteString(v.Faction);
            ins.WriteString(v.Reputation);
            ins.WriteString(v.Brief);
            ins.WriteString(v.Bulletin);
            ins.WriteString(v.Gold);
            ins.WriteString(v.Money);
            // Each list writes its own count. With two friends and no enemies, the stream holds 2
            // and two GuildLite entries, then 0, then the member count.
            GuildLites.Write(ins, v.Friends);
            GuildLites.Write(ins, v.Enemies);
            MemberDetails.Write(ins, v.Members);
        }
        /// <summary>
        /// Mirrors Write: the fourteen strings first, then the two GuildLites lists and the member
        /// list, each created fresh by its Read.
        /// </summary>
        public static void Read(OutStream os, out GuildDetail v)
        {
            v = new GuildDetail();
            v.Id = os.ReadString();
            v.Name = os.ReadString();
            v.Level = os.ReadString();
            v.Creator = os.ReadString();
            v.Chairman = os.ReadString();
            v.MembersCount = os.ReadString();
            v.Cities = os.ReadString();
            v.Rank = os.ReadString();
            v.Faction = os.ReadString();
            v.Reputation = os.ReadString();
            v.Brief = os.ReadString();
            v.Bulletin = os.ReadString();
            v.Gold = os.ReadString();
            v.Money = os.ReadString();
            GuildLites.Read(os, out v.Friends);
            GuildLites.Read(os, out v.Enemies);
            MemberDetails.Read(os, out v.Members);
        }
    }
    #endregion

    #region 【结构体】联盟成员信息
    /// <summary>
    /// Five string fields on the wire: Name, Level, Cost, Gold and Money.
    /// </summary>
    public struct MemberDetail
    {
        public string Name;
        public string Level;
        public string Cost;
        public string Gold;
        public string Money;
        /// <summary>
        /// Emits the five strings in declaration order.
        /// </summary>
        public static void Write(InStream ins, MemberDetail v)
        {
            ins.WriteString(v.Name);
            ins.WriteString(v.Level);
            ins.WriteString(v.Cost);
            ins.WriteString(v.Gold);
            ins.WriteString(v.Money);
        }
        /// <summary>
        /// Reads the five strings back in the same order.
        /// </summary>
        public static void Read(OutStream os, out MemberDetail v)
        {
            v = new MemberDetail();
            v.Name = os.ReadString();
            v.Level = os.ReadString();
            v.Cost = os.ReadString();
            v.Gold = os.ReadString();
            v.Money = os.ReadString();
        }
    }
    /// <summary>
    /// The element list that GuildDetail.Members uses, framed as a count followed by MemberDetail
    /// entries.
    /// </summary>
    public class MemberDetails : ArrayList
    {
        public static void Write(InStream ins, MemberDetails v)
        {
            ins.WriteInt(v.Count);
            foreach (MemberDetail iter in v)
                MemberDetail.Write(ins, iter);
        }
        /// <summary>
        /// Reads the count, then that many MemberDetail records.
        /// </summary>
        public static void Read(OutStream os, out MemberDetails v)
        {
            v = new MemberDetails();
            int cnt = os.ReadInt();
            for (int i = 0; i < cnt; ++i)
            {
                MemberDetail iter;
                MemberDetail.Read(os, out iter);
                v.Add(iter);
            }
        }
    }
    #endregion

    #region 【结构体】交易信息
    /// <summary>
    /// Mixes ints, strings and two enum-like fields. Status and Type are encoded by the METHOD
    /// helpers, not by InStream directly, so their wire form is whatever those helpers define.
    /// </summary>
    public struct DealItem
    {
        public int DealID;
        public string User;
        public int Resource;
        public int Amount;
        public int Price;
        public int TotalPrice;
        public string DealTime;
        public string RemainTime;
        public DealStatus Status;
        public DealType Type;
        public int Guild;
        /// <summary>
        /// Order on the wire: DealID, User, Resource, Amount, Price, TotalPrice, DealTime,
        /// RemainTime, Status, Type, Guild. TotalPrice is written as stored, not derived from Price
        /// and Amount here.
        /// </summary>
        public static void Write(InStream ins, DealItem v)
        {
            ins.WriteInt(v.DealID);
            ins.WriteString(v.User);
            ins.WriteInt(v.Resource);
            ins.WriteInt(v.Amount);
            ins.WriteInt(v.Price);
            ins.WriteInt(v.TotalPrice);
            ins.WriteString(v.DealTime);
            ins.WriteString(v.RemainTime);
            // Status must precede Type, matching the order of the DealStatus_Read and
            // DealType_Read calls in Read.
            METHOD.DealStatus_Write(ins, v.Status);
            METHOD.DealType_Write(ins, v.Type);
            ins.WriteInt(v.Guild);
        }
        /// <summary>
        /// Reads the eleven values in the order Write produced them, using the METHOD helpers for
        /// Status and Type between the two time strings and Guild.
        /// </summary>
        public static void Read(OutStream os, out DealItem v)
        {
            v = new DealItem();
            v.DealID = os.ReadInt();
            v.User = os.ReadString();
            v.Resource = os.ReadInt();
            v.Amount = os.ReadInt();
            v.Price = os.ReadInt();
            v.TotalPrice = os.ReadInt();
            v.DealTime = os.ReadString();
            v.RemainTime = os.ReadString();
            METHOD.DealStatus_Read(os, out v.Status);
            METHOD.DealType_Read(os, out v.Type);
            v.Guild = os.ReadInt();
        }
    }

    /// <summary>
    /// Framed as a count followed by DealItem entries, and it follows the same count, cast and null
    /// rules as the other list types here.
    /// </summary>
    public class DealItems : ArrayList
    {
        public static void Write(InStream ins, DealItems v)
        {
            ins.WriteInt(v.Count);
            foreach (DealItem iter in v)
                DealItem.Write(ins, iter);
        }
        /// <summary>
        /// Reads the count, then exactly that many DealItem records, each through DealItem.Read.
        /// </summary>
        public static void Read(OutStream os, out DealItems v)
        {
            v = new DealItems();
            int cnt = os.ReadInt();
            for (int i = 0; i < cnt; ++i)
            {
                DealItem iter;
                DealItem.Read(os, out iter);
                v.Add(iter);
            }
        }
    }
    #endregion
}
