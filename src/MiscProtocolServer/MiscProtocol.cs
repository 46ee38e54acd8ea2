/*
 * Encodes and decodes the misc service's wire data. METHOD maps two enums to fixed int codes and
 * holds the int identifiers for requests, callbacks and return kinds. Each struct writes its
 * fields to an InStream and reads them back from an OutStream in one fixed order, and nothing but
 * that order marks where one field ends and the next begins. The two list classes write a count
 * and then hand each element to its struct's own Write or Read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using VirtualWorld;
namespace MiscProtocolServer
{
//////////////////// Protocol/Protocol/OpCode.cs /////////////////////
public class METHOD
{
  /// <summary>
  /// Each DealType member goes out as a single int code. DealType_Read must accept exactly the same
  /// codes, so a code changed here has to change there and on every peer reading the stream.
  /// </summary>
  public static void DealType_Write(InStream ins, DealType v)
  {
    switch (v)
    {
      case DealType.Buy:
        ins.WriteInt(-1693646725);
        break;
      case DealType.Sell:
        ins.WriteInt(1201580043);
        break;
      default:
        break;
    }
  }
  /// <summary>
  /// Reads one int and maps it back to a member. A code missing from the table throws, so an
  /// unknown value from a peer aborts the whole read instead of becoming a default member.
  /// </summary>
  public static void DealType_Read(OutStream os, out DealType v)
  {
    // The code is consumed before it is checked, so after the throw the stream has already moved
    // past these four bytes.
    int i0 = os.ReadInt();
    switch (i0)
    {
      case -1693646725:
        v = DealType.Buy;
        break;
      case 1201580043:
        v = DealType.Sell;
        break;
      default:
        throw new Exception("unknown enumeration member!");
    }
  }
  /// <summary>
  /// Same scheme as DealType_Write, with its own pair of codes that DealStatus_Read mirrors.
  /// </summary>
  public static void DealStatus_Write(InStream ins, DealStatus v)
  {
    switch (v)
    {
      case DealStatus.Wait:
        ins.WriteInt(-1160492490);
        break;
      case DealStatus.Dealing:
        ins.WriteInt(230525943);
        break;
      default:
        break;
    }
  }
  /// <summary>
  /// Mirrors DealStatus_Write and throws on any other code, as DealType_Read does.
  /// </summary>
  public static void DealStatus_Read(OutStream os, out DealStatus v)
  {
    int i0 = os.ReadInt();
    switch (i0)
    {
      case -1160492490:
        v = DealStatus.Wait;
        break;
      case 230525943:
        v = DealStatus.Dealing;
        break;
      default:
        throw new Exception("unknown enumeration member!");
    }
  }
  /// <summary>
  /// Message identifiers shared with peers. They are fixed literals, not computed, so both ends
  /// must carry the same table. The receiver sees only the int, so two names given the same value
  /// could not be told apart.
  /// </summary>
  public const int ReturnID_ReturnValue = -1050137448;
  public const int ReturnID_InvalidParameter = -1310754785;
  public const int ReturnID_AppException = 1926371055;
  public const int ReturnID_SysException = -832147179;
  public const int ReturnID_UnkownMethod = 2008059688;
  public const int CallbackID_CityRanksResult = 1702810462;
  public const int CallbackID_GuildRanksResult = -771905796;
  public const int CallbackID_TradeConfigCallback = -543857298;
  public const int RequestID_TradeList = 879334634;
  public const int CallbackID_FBListResult = 1196457837;
  public const int CallbackID_SelfTradeListCallback = 1671904587;
  public const int CallbackID_TradeListCallback = -1242996871;
  public const int CallbackID_AllBlackList = 860302384;
  public const int CallbackID_CanGiftResult = -532550905;
  public const int CallbackID_TalkIResult = -408038761;
  public const int CallbackID_TalkIIResult = 2004927598;
  public const int CallbackID_GetUserDetailResult = -1632518459;
  public const int CallbackID_DealResult = 457485285;
  public const int CallbackID_PlayResult = -754053057;
  public const int CallbackID_RemoveBlackResult = 1564706385;
  public const int CallbackID_RefreshEmperorInfo = -680579378;
  public const int CallbackID_AddBlackResult = -81093257;
  public const int CallbackID_RefreshArmy = 1776468402;
  public const int RequestID_AddFriend = 523556543;
  public const int RequestID_GetHeroRankLevel = 1058813758;
  public const int CallbackID_HeroRanksResult = -540326307;
  public const int CallbackID_RanksResult = 989581975;
  public const int RequestID_GetHeroRankForce = 999289566;
  public const int RequestID_GetHeroRankBrains = -1646268375;
  public const int RequestID_GetHeroRankInterior = 994601054;
  public const int RequestID_GetHeroRankGenGuByRank = -2087753053;
  public const int RequestID_GetHeroRankLevelByRank = 1019700797;
  public const int RequestID_GetHeroRankForceByRank = 649632969;
  public const int RequestID_GetHeroRankBrainsByRank = 971744778;
  public const int RequestID_GetHeroRankInteriorByRank = -1303959654;
  public const int RequestID_GetHeroRankGenGuByName = -139332084;
  public const int RequestID_GetHeroRankLevelByName = -90574418;
  public const int RequestID_GetHeroRankLevelByNamePage = 1929384341;
  public const int RequestID_GetHeroRankInteriorByName = 934184980;
  public const int RequestID_GetHeroRankForceByName = -2136933722;
  public const int RequestID_GetHeroRankBrainsByName = -576281080;
  public const int RequestID_GetGuildRankByGuild = 883863420;
  public const int RequestID_GetGuildRankByRank = 476806084;
  public const int RequestID_GetCityRank = -1542653986;
  public const int RequestID_GetCityRankByName = 1865320853;
  public const int RequestID_GetCityRankByRank = -903962529;
  public const int CallbackID_TradeResult = 1346319713;
  public const int CallbackID_DirectSellResult = 1583160613;
  public const int CallbackID_CancelTradeResult = -737190542;
  public const int RequestID_GetAllRank = 455430980;
  public const int RequestID_GetSelfRank = 1741494250;
  public const int RequestID_GetUserRank = 1429796524;
  public const int RequestID_GetGuildRankAll = -1538193006;
  public const int RequestID_GetRank = -949158313;
  public const int RequestID_GetUserDetail = -974456406;
  public const int RequestID_DirectBuy = 1037774001;
  public const int RequestID_GetGuild = -249793122;
  public const int RequestID_ApplyFriend = -1711918316;
  public const int RequestID_RemoveFriend = -2053022431;
  public const int RequestID_FriendList = -921365175;
  public const int RequestID_TalkI = 1447135250;
  public const int RequestID_TalkII = -12285934;
  public const int RequestID_BlackList = -117572570;
  public const int RequestID_RemoveBlack = 1491927418;
  public const int RequestID_AddBlack = -1697308324;
  public const int RequestID_Play = -440199563;
  public const int RequestID_CanGift = -191744004;
  public const int RequestID_Deal = -2124926319;
  public const int CallbackID_UseItemResult = 1455360259;
  public const int RequestID_GetTradeConfig = -936244063;
  public const int RequestID_Trade = -837292581;
  public const int RequestID_CancelTrade = -1603073963;
  public const int RequestID_UseItem = -1578131835;
  public const int RequestID_DirectSell = 38444041;
  public const int RequestID_SelfTradeList = -1767072480;
  public const int CallbackID_BuyGoodsResult = -495922057;
  public const int CallbackID_DirectBuyResult = -417706971;
  public const int CallbackID_GetFreeQueueResult = 1261974155;
  public const int RequestID_BuyGoods = -1599923138;
  public const int RequestID_GetFreeQueue = -699817257;
  public const int CallbackID_GetGuildResult = -361646084;
  public const int CallbackID_ApplyFriendResult = -881553307;
  public const int CallbackID_AddFriendResult = -2025887351;
  public const int CallbackID_RemoveFriendResult = 1754897124;
  public const int CallbackID_Notify = -495212827;
}
//////////////////// Entity/EntityStructsServer.cs /////////////////////
public struct CityDetail
{
  public string Name;
  public string Position;
  /// <summary>
  /// Writes Name and then Position. Read consumes them in the same order, so swapping or adding a
  /// field means changing both methods together.
  /// </summary>
  public static void Write(InStream ins, CityDetail v)
  {
    ins.WriteString(v.Name);
    ins.WriteString(v.Position);
  }
  public static void Read(OutStream os, out CityDetail v)
  {
    // The out parameter has to be assigned before its fields can be set. The fresh struct starts
    // with null strings, which the two reads then overwrite.
    v = new CityDetail();
    v.Name = os.ReadString();
    v.Position = os.ReadString();
  }
}
public struct GuildLite
{
  public string Id;
  public string Name;
  /// <summary>
  /// Id and then Name, both strings, in the same order that Read expects.
  /// </summary>
  public static void Write(InStream ins, GuildLite v)
  {
    ins.WriteString(v.Id);
    ins.WriteString(v.Name);
  }
  public static void Read(OutStream os, out GuildLite v)
  {
    v = new GuildLite();
    v.Id = os.ReadString();
    v.Name = os.ReadString();
  }
}
public struct RankInfo
{
  public int Rank;
  public int UserID;
  public string Name;
  public int Faction;
  public string Peerage;
  public int PeerageID;
  public string Title;
  public string Reputation;
  public int Cities;
  public int Population;
  public string Guild;
  public string GuildLevel;
  public int Vip;
  /// <summary>
  /// Thirteen fields, ints and strings interleaved. Read must pull them in exactly this sequence,
  /// because a type mismatch at any position shifts every later field.
  /// </summary>
  public static void Write(InStream ins, RankInfo v)
  {
    ins.WriteInt(v.Rank);
    ins.WriteInt(v.UserID);
    ins.WriteString(v.Name);
    ins.WriteInt(v.Faction);
    ins.WriteString(v.Peerage);
    ins.WriteInt(v.PeerageID);
    ins.WriteString(v.Title);
    ins.WriteString(v.Reputation);
    ins.WriteInt(v.Cities);
    ins.WriteInt(v.Population);
    ins.WriteString(v.Guild);
    ins.WriteString(v.GuildLevel);
    ins.WriteInt(v.Vip);
  }
  public static void Read(OutStream os, out RankInfo v)
  {
    // Each assignment consumes the next value from the stream, so this list is the wire layout:
    // Rank, UserID, Name, Faction, Peerage, PeerageID, Title, Reputation, Cities, Population,
    // Guild, GuildLevel, Vip.
    v = new RankInfo();
    v.Rank = os.ReadInt();
    v.UserID = os.ReadInt();
    v.Name = os.ReadString();
    v.Faction = os.ReadInt();
    v.Peerage = os.ReadString();
    v.PeerageID = os.ReadInt();
    v.Title = os.ReadString();
    v.Reputation = os.ReadString();
    v.Cities = os.ReadInt();
    v.Population = os.ReadInt();
    v.Guild = os.ReadString();
    v.GuildLevel = os.ReadString();
    v.Vip = os.ReadInt();
  }
}
public struct HeroRankInfo
{
  public int Rank;
  public string ShowName;
  public string EmperorName;
  public string FavorName;
  public int ProfessionType;
  public int Level;
  public int Force;
  public int Brains;
  public int Interior;
  public int GenGu;
  /// <summary>
  /// Rank comes first, then three strings, then six ints. Read below follows the same order.
  /// </summary>
  public static void Write(InStream ins, HeroRankInfo v)
  {
    ins.WriteInt(v.Rank);
    ins.WriteString(v.ShowName);
    ins.WriteString(v.EmperorName);
    ins.WriteString(v.FavorName);
    ins.WriteInt(v.ProfessionType);
    ins.WriteInt(v.Level);
    ins.WriteInt(v.Force);
    ins.WriteInt(v.Brains);
    ins.WriteInt(v.Interior);
    ins.WriteInt(v.GenGu);
  }
  public static void Read(OutStream os, out HeroRankInfo v)
  {
    v = new HeroRankInfo();
    v.Rank = os.ReadInt();
    v.ShowName = os.ReadString();
    v.EmperorName = os.ReadString();
    v.FavorName = os.ReadString();
    v.ProfessionType = os.ReadInt();
    v.Level = os.ReadInt();
    v.Force = os.ReadInt();
    v.Brains = os.ReadInt();
    v.Interior = os.ReadInt();
    v.GenGu = os.ReadInt();
  }
}
public struct TradeConfig
{
  public int BuyFee;
  public int SellFee;
  public int FoodPriceLow;
  public int FoodPriceHigh;
  public int FoodPrice;
  public int WoodPriceLow;
  public int WoodPriceHigh;
  public int WoodPrice;
  public int StonePriceLow;
  public int StonePriceHigh;
  public int StonePrice;
  public int MetalPriceLow;
  public int MetalPriceHigh;
  public int MetalPrice;
  /// <summary>
  /// Fourteen ints: the two fees first, then a low, high and current price for food, wood, stone
  /// and metal in that order. The struct has no strings, so it always takes fourteen ints on the
  /// wire.
  /// </summary>
  public static void Write(InStream ins, TradeConfig v)
  {
    ins.WriteInt(v.BuyFee);
    ins.WriteInt(v.SellFee);
    ins.WriteInt(v.FoodPriceLow);
    ins.WriteInt(v.FoodPriceHigh);
    ins.WriteInt(v.FoodPrice);
    ins.WriteInt(v.WoodPriceLow);
    ins.WriteInt(v.WoodPriceHigh);
    ins.WriteInt(v.WoodPrice);
    ins.WriteInt(v.StonePriceLow);
    ins.WriteInt(v.StonePriceHigh);
    ins.WriteInt(v.StonePrice);
    ins.WriteInt(v.MetalPriceLow);
    ins.WriteInt(v.MetalPriceHigh);
    ins.WriteInt(v.MetalPrice);
  }
  public static void Read(OutStream os, out TradeConfig v)
  {
    // Reads back the same fourteen ints in the same order that Write used.
    v = new TradeConfig();
    v.BuyFee = os.ReadInt();
    v.SellFee = os.ReadInt();
    v.FoodPriceLow = os.ReadInt();
    v.FoodPriceHigh = os.ReadInt();
    v.FoodPrice = os.ReadInt();
    v.WoodPriceLow = os.ReadInt();
    v.WoodPriceHigh = os.ReadInt();
    v.WoodPrice = os.ReadInt();
    v.StonePriceLow = os.ReadInt();
    v.StonePriceHigh = os.ReadInt();
    v.StonePrice = os.ReadInt();
    v.MetalPriceLow = os.ReadInt();
    v.MetalPriceHigh = os.ReadInt();
    v.MetalPrice = os.ReadInt();
  }
}
public struct SlotResult
{
  public int First;
  public int Second;
  public int Third;
  public int Fouth;
  public int Award;
  /// <summary>
  /// Five ints in field order, with Fouth before Award. Read below mirrors it.
  /// </summary>
  public static void Write(InStream ins, SlotResult v)
  {
    ins.WriteInt(v.First);
    ins.WriteInt(v.Second);
    ins.WriteInt(v.Third);
    ins.WriteInt(v.Fouth);
    ins.WriteInt(v.Award);
  }
  public static void Read(OutStream os, out SlotResult v)
  {
    v = new SlotResult();
    v.First = os.ReadInt();
    v.Second = os.ReadInt();
    v.Third = os.ReadInt();
    v.Fouth = os.ReadInt();
    v.Award = os.ReadInt();
  }
}
/// <summary>
/// An untyped ArrayList whose elements must be boxed CityDetail values. Write casts each element,
/// so an element of another type throws InvalidCastException after the count and any earlier
/// elements have already gone into the stream.
/// </summary>
public class CityDetails : ArrayList
{
  public static void Write(InStream ins, CityDetails v)
  {
    // The count goes first so that Read knows how many elements follow. An empty list writes only
    // the count of zero.
    ins.WriteInt(v.Count);
    {
      System.Collections.IEnumerator ie = v.GetEnumerator();
      while (ie.MoveNext())
      {
        CityDetail cv = (CityDetail)(ie.Current);
        CityDetail.Write(ins, cv);
      }
    }
  }
  public static void Read(OutStream os, out CityDetails v)
  {
    v = new CityDetails();
    // Reads the element count. Zero or a negative number gives an empty list, because the loop
    // body never runs.
    int n = os.ReadInt();
    for(int i = 0; i < n; i++)
    {
      CityDetail elem;
      CityDetail.Read(os, out elem);
      v.Add(elem);
    }
  }
}
/// <summary>
/// The same count-then-elements layout as CityDetails, with RankInfo elements. Any element that is
/// not a boxed RankInfo makes the cast in Write throw.
/// </summary>
public class RankInfoList : ArrayList
{
  public static void Write(InStream ins, RankInfoList v)
  {
    ins.WriteInt(v.Count);
    {
      System.Collections.IEnumerator ie = v.GetEnumerator();
      while (ie.MoveNext())
      {
        RankInfo cv = (RankInfo)(ie.Current);
        RankInfo.Write(ins, cv);
      }
    }
  }
  public static void Read(OutStream os, out RankInfoList v)
  {
    v = new RankInfoList();
    // Element count. Each loop pass consumes one full thirteen-field RankInfo from the stream.
    int n = os.ReadInt();
    for(int i = 0; i < n; i++)
    {
      RankInfo elem;
      RankInfo.Read(os, out elem);
      v.Add(elem);
    }
  }
}
}
