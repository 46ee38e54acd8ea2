/*
 * Contract for a rank, trade, friend and shop request handler. BeforeCall and AfterCall take the
 * session first, and every On handler takes it last and returns void.
 */
using System;
using System.Reflection;
namespace MiscProtocolServer.MiscRequest
{
	public interface IReceiveRequest
	{
		/// <summary>
		/// As in the guild interface, the object returned here is what AfterCall receives as state.
		/// </summary>
		object BeforeCall(short sessionID, MethodInfo method, params object[] arguments);
		void AfterCall(short sessionID, object state, MethodInfo method, params object[] arguments);
		void OnGetUserDetail(string Name, short sessionID);
		void OnGetAllRank(int Page, short sessionID);
		void OnGetSelfRank(int UserID, short sessionID);
		void OnGetRank(int Rank, short sessionID);
		void OnGetUserRank(string Name, short sessionID);
		void OnGetGuildRankAll(int Page, short sessionID);
		void OnGetGuildRankByRank(int Rank, short sessionID);
		void OnGetGuildRankByGuild(string Guild, short sessionID);
		void OnGetHeroRankLevel(int Page, short sessionID);
		void OnGetHeroRankForce(int Page, short sessionID);
		void OnGetHeroRankBrains(int Page, short sessionID);
		void OnGetHeroRankInterior(int Page, short sessionID);
		void OnGetHeroRankLevelByRank(int Rank, short sessionID);
		void OnGetHeroRankLevelByName(string Name, short sessionID);
		void OnGetHeroRankForceByRank(int Rank, short sessionID);
		void OnGetHeroRankForceByName(string Name, short sessionID);
		void OnGetHeroRankBrainsByRank(int Rank, short sessionID);
		void OnGetHeroRankBrainsByName(string Name, short sessionID);
		void OnGetHeroRankInteriorByRank(int Rank, short sessionID);
		void OnGetHeroRankInteriorByName(string Name, short sessionID);
		void OnGetHeroRankGenGuByRank(int Rank, short sessionID);
		void OnGetHeroRankGenGuByName(string Name, short sessionID);
		void OnGetCityRank(int Page, short sessionID);
		void OnGetCityRankByRank(int Rank, short sessionID);
		void OnGetCityRankByName(string Name, short sessionID);
		/// <summary>
		/// Unlike the other by-name lookups, this one also takes a page.
		/// </summary>
		void OnGetHeroRankLevelByNamePage(string Name, int Page, short sessionID);
		void OnGetTradeConfig(short sessionID);
		void OnSelfTradeList(int City, short sessionID);
		/// <summary>
		/// Seven inputs in a fixed order: City, Page, Resource, Name, Guild, Size and then the
		/// session; callers must match this order exactly, since several of them are ints.
		/// </summary>
		void OnTradeList(int City, int Page, int Resource, string Name, int Guild, int Size, short sessionID);
		void OnTrade(int City, int Resource, int Amount, int Price, int Time, int Guild, short sessionID);
		void OnCancelTrade(int City, int DealID, short sessionID);
		void OnDeal(int City, int DealID, short sessionID);
		/// <summary>
		/// The four resource amounts come in the order Food, Wood, Stone, Metal, and OnDirectSell
		/// uses the same order.
		/// </summary>
		void OnDirectBuy(int City, int Food, int Wood, int Stone, int Metal, short sessionID);
		void OnDirectSell(int City, int Food, int Wood, int Stone, int Metal, short sessionID);
		void OnGetFreeQueue(int City, short sessionID);
		void OnUseItem(int DealID, short sessionID);
		void OnFriendList(int Page, int Size, short sessionID);
		void OnBlackList(int Page, int Size, short sessionID);
		void OnAddFriend(string Nick, short sessionID);
		void OnAddBlack(string Nick, short sessionID);
		void OnRemoveFriend(int Id, short sessionID);
		void OnRemoveBlack(int Id, short sessionID);
		void OnApplyFriend(int MailId, short sessionID);
		void OnGetGuild(string Name, short sessionID);
		void OnPlay(int Type, short sessionID);
		void OnCanGift(int GoodsID, short sessionID);
		/// <summary>
		/// Carries both a quantity and a flag for paying with gift certificates, along with a Name
		/// string.
		/// </summary>
		void OnBuyGoods(int goodsID, int buyNum, bool useGiftCertificate, string Name, short sessionID);
		void OnTalkI(int CelestialCavernId, short sessionID);
		void OnTalkII(int CelestialCavernId, short sessionID);
	}
}
