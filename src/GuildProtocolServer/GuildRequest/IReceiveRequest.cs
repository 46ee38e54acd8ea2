/*
 * Contract for a guild request handler. BeforeCall and AfterCall take the session first, and every
 * On handler takes it last and returns void, so a reply cannot travel back through the return
 * value.
 */
using System;
using System.Reflection;
namespace GuildProtocolServer.GuildRequest
{
	public interface IReceiveRequest
	{
		/// <summary>
		/// The returned object has one declared consumer, AfterCall's state parameter, which lets
		/// an implementation carry per-call data from one to the other.
		/// </summary>
		object BeforeCall(short sessionID, MethodInfo method, params object[] arguments);
		void AfterCall(short sessionID, object state, MethodInfo method, params object[] arguments);
		void OnExEloHimFriendData(ExInfo exInfoPackage, short sessionID);
		void OnShowOblationExInfo(short sessionID);
		void OnBuyElohimBuffRq(int buffID, short sessionID);
		void OnGuildCreate(string Name, int Faction, short sessionID);
		void OnGuildEnter(short sessionID);
		void OnGuildView(int GuildId, short sessionID);
		void OnGuildDiplomatismView(GuildDiplomatismType Type, short sessionID);
		/// <summary>
		/// Paging inputs arrive as a Page and Size pair, but the guild list packets send back only
		/// the page.
		/// </summary>
		void OnGuildLogView(int Page, int Size, short sessionID);
		void OnGuildListView(int Rank, string Name, int Page, int Size, short sessionID);
		void OnGuildMemberListView(int Page, int Size, short sessionID);
		void OnGuildAuditListView(int Page, int Size, short sessionID);
		void OnGuildInviteListView(short sessionID);
		void OnGuildUserInviteListView(short sessionID);
		void OnGuildInvite(string User, short sessionID);
		void OnGuildInviteAccept(int Guild, short sessionID);
		void OnGuildInviteReject(int Guild, short sessionID);
		void OnGuildApply(int Guild, short sessionID);
		void OnGuildAccept(int UserId, short sessionID);
		void OnGuildReject(int UserId, short sessionID);
		/// <summary>
		/// Level uses GuildLevel, where lower values are higher ranks: Chairman is 0 and Member is
		/// 4.
		/// </summary>
		void OnGuildChangeLevel(int UserId, GuildLevel Level, short sessionID);
		void OnGuildGiveChairman(string User, short sessionID);
		void OnGuildRevoke(short sessionID);
		void OnGuildQuit(short sessionID);
		void OnGuildFire(string User, short sessionID);
		void OnGuildModifyInfo(string Name, string Brief, string Bulletin, short sessionID);
		void OnGuildAddRelation(string Name, GuildDiplomatismType Type, short sessionID);
		void OnGuildRemoveRelation(string Name, GuildDiplomatismType Type, short sessionID);
		void OnMyAudit(short sessionID);
		void OnCancelAudit(int GuildId, short sessionID);
		void OnMyGuild(short sessionID);
		void OnGetGuildReport(int Page, int Size, short sessionID);
		void OnViewGuildReport(int Id, short sessionID);
		void OnGetGuildExtraInfo(short sessionID);
		void OnGetGuildHRLog(int Page, int Size, short sessionID);
		void OnGetGuildContributes(int Page, int Size, short sessionID);
		void OnGetGuildUp(short sessionID);
		void OnGuildLevelUp(short sessionID);
		void OnGuildContribute(int Gold, int Money, short sessionID);
		void OnGuildProfit(int Gold, int Money, short sessionID);
		void OnGetGuildSkill(short sessionID);
		void OnSetGuildSkillPrice(int Id, int Price, short sessionID);
		void OnResearchGuildSkill(int Id, short sessionID);
		/// <summary>
		/// Income and payout manifests have separate handlers with identical signatures.
		/// </summary>
		void OnGetGuildIncomeManifest(int Page, int Size, short sessionID);
		void OnGetGuildPayoutManifest(int Page, int Size, short sessionID);
		void OnGetGuildContributeHistory(int Page, int Size, short sessionID);
		/// <summary>
		/// The member-specific variant puts UserId before the same Page and Size pair used by
		/// OnGetGuildContributeHistory.
		/// </summary>
		void OnGetGuildMemberContributeHistory(int UserId, int Page, int Size, short sessionID);
		void OnMakeGuildSkill(int Id, short sessionID);
		void OnGetMemberSkill(short sessionID);
		void OnGetGuilEloHimInfo(short sessionID);
		void OnChangeGuildElohimReq(EnumElohim elohimName, short sessionID);
	}
}
