/*
 * Builds outgoing guild packets as byte arrays. Each static method first passes its own MethodBase
 * and arguments to the shared BeforeCallback hook when one is set. It then writes a callback ID
 * from METHOD into a fresh InStream, follows it with the arguments in parameter order, and returns
 * the stream's bytes. Nothing here transmits the bytes; callers take the array and deliver it. The
 * static hook is the only shared state, so the builders can be called in any order, and each call
 * writes into its own new InStream.
 */
using System;
using System.Reflection;
using VirtualWorld;
namespace GuildProtocolServer.GuildCallback
{
	public class SendCallback
	{
		/// <summary>
		/// Receives the reflection handle of the builder being run and the values it is about to
		/// serialize, boxed into an object array in parameter order; a builder with no parameters
		/// passes an empty array.
		/// </summary>
		public delegate void BeforeCallbackHandler(MethodBase method, params object[] arguments);
		/// <summary>
		/// Process-wide hook shared by every builder; when null the notification is skipped.
		/// Because it is a delegate field, handlers can be combined with += and all of them run, in
		/// order, before any bytes are written.
		/// </summary>
		public static SendCallback.BeforeCallbackHandler BeforeCallback;
		/// <summary>
		/// Result-only layout used by many builders below: the callback ID, then one int. For
		/// GuildCreateResult(3) the stream holds CallbackID_GuildCreateResult followed by 3; what
		/// the code means is decided by the caller, not here.
		/// </summary>
		public static byte[] GuildCreateResult(int Result)
		{
			// The field is read on each call, so a hook attached or removed at runtime takes
			// effect from the next packet built.
			if (BeforeCallback != null)
			{
				// GetCurrentMethod yields this builder's own MethodBase, so a single handler can
				// tell which packet is being built without needing one delegate per method.
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Result
				});
			}
			// The ID goes in first, so a reader can choose the layout for the rest of the payload
			// before decoding it.
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GuildCreateResult);
			inStream.WriteInt(Result);
			return inStream.GetByteStream();
		}
		/// <summary>
		/// The payload is whatever Guild.Write emits for GuildInfo; MyGuildResult starts with the
		/// same layout and appends the member level after it.
		/// </summary>
		public static byte[] GuildInfoRetrieve(Guild GuildInfo)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					GuildInfo
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GuildInfoRetrieve);
			Guild.Write(inStream, GuildInfo);
			return inStream.GetByteStream();
		}
		/// <summary>
		/// The type is written through METHOD's enum writer and then the guild list is written; a
		/// reader must consume them in that same order.
		/// </summary>
		public static byte[] GuildDiplomatismRetrieve(GuildDiplomatismType Type, GuildList Diplomatisms)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Type,
					Diplomatisms
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GuildDiplomatismRetrieve);
			METHOD.GuildDiplomatismType_Write(inStream, Type);
			GuildList.Write(inStream, Diplomatisms);
			return inStream.GetByteStream();
		}
		/// <summary>
		/// Only the current page number precedes the list here. The report, contribution, manifest
		/// and contribute-history builders also send the total page count first.
		/// </summary>
		public static byte[] GuildLogRetrieve(int Page, GuildLogList Logs)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Page,
					Logs
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GuildLogRetrieve);
			inStream.WriteInt(Page);
			GuildLogList.Write(inStream, Logs);
			return inStream.GetByteStream();
		}
		/// <summary>
		/// Same Page-then-list layout as GuildLogRetrieve, with the guild list serializer in place
		/// of the log one.
		/// </summary>
		public static byte[] GuildListRetrieve(int Page, GuildList Guilds)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Page,
					Guilds
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GuildListRetrieve);
			inStream.WriteInt(Page);
			GuildList.Write(inStream, Guilds);
			return inStream.GetByteStream();
		}
		/// <summary>
		/// Member and audit lists both go through GuildMemberList.Write with the same Page prefix,
		/// so the two packets differ only in their callback ID.
		/// </summary>
		public static byte[] GuildMemberListRetrieve(int Page, GuildMemberList GuildMembers)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Page,
					GuildMembers
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GuildMemberListRetrieve);
			inStream.WriteInt(Page);
			GuildMemberList.Write(inStream, GuildMembers);
			return inStream.GetByteStream();
		}
		public static byte[] GuildAuditListRetrieve(int Page, GuildMemberList GuildMembers)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Page,
					GuildMembers
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GuildAuditListRetrieve);
			inStream.WriteInt(Page);
			GuildMemberList.Write(inStream, GuildMembers);
			return inStream.GetByteStream();
		}
		/// <summary>
		/// There is no page number: the whole list is sent as one GuildMemberList after the ID.
		/// </summary>
		public static byte[] GuildInviteListRetrieve(GuildMemberList GuildMembers)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					GuildMembers
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GuildInviteListRetrieve);
			GuildMemberList.Write(inStream, GuildMembers);
			return inStream.GetByteStream();
		}
		/// <summary>
		/// Uses the same guild list serializer as GuildListRetrieve and GuildDiplomatismRetrieve,
		/// without a page or type prefix.
		/// </summary>
		public static byte[] GuildUserInviteListRetrieve(GuildList Guilds)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Guilds
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GuildUserInviteListRetrieve);
			GuildList.Write(inStream, Guilds);
			return inStream.GetByteStream();
		}
		/// <summary>
		/// From here through GuildRemoveRelationResult, every builder uses the ID-plus-int layout
		/// of GuildCreateResult; only the callback ID changes.
		/// </summary>
		public static byte[] GuildInviteResult(int Result)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Result
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GuildInviteResult);
			inStream.WriteInt(Result);
			return inStream.GetByteStream();
		}
		public static byte[] GuildInviteAcceptResult(int Result)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Result
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GuildInviteAcceptResult);
			inStream.WriteInt(Result);
			return inStream.GetByteStream();
		}
		public static byte[] GuildInviteRejectResult(int Result)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Result
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GuildInviteRejectResult);
			inStream.WriteInt(Result);
			return inStream.GetByteStream();
		}
		public static byte[] GuildApplyResult(int Result)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Result
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GuildApplyResult);
			inStream.WriteInt(Result);
			return inStream.GetByteStream();
		}
		public static byte[] GuildAcceptResult(int Result)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Result
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GuildAcceptResult);
			inStream.WriteInt(Result);
			return inStream.GetByteStream();
		}
		public static byte[] GuildRejectResult(int Result)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Result
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GuildRejectResult);
			inStream.WriteInt(Result);
			return inStream.GetByteStream();
		}
		public static byte[] GuildChangeLevelResult(int Result)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Result
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GuildChangeLevelResult);
			inStream.WriteInt(Result);
			return inStream.GetByteStream();
		}
		public static byte[] GuildGiveChairmanResult(int Result)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Result
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GuildGiveChairmanResult);
			inStream.WriteInt(Result);
			return inStream.GetByteStream();
		}
		public static byte[] GuildRevokeResult(int Result)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Result
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GuildRevokeResult);
			inStream.WriteInt(Result);
			return inStream.GetByteStream();
		}
		public static byte[] GuildQuitResult(int Result)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Result
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GuildQuitResult);
			inStream.WriteInt(Result);
			return inStream.GetByteStream();
		}
		public static byte[] GuildFireResult(int Result)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Result
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GuildFireResult);
			inStream.WriteInt(Result);
			return inStream.GetByteStream();
		}
		public static byte[] GuildModifyInfoResult(int Result)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Result
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GuildModifyInfoResult);
			inStream.WriteInt(Result);
			return inStream.GetByteStream();
		}
		public static byte[] GuildAddRelationResult(int Result)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Result
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GuildAddRelationResult);
			inStream.WriteInt(Result);
			return inStream.GetByteStream();
		}
		public static byte[] GuildRemoveRelationResult(int Result)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Result
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GuildRemoveRelationResult);
			inStream.WriteInt(Result);
			return inStream.GetByteStream();
		}
		/// <summary>
		/// This is the one builder without a payload: the packet is just the callback ID, and the
		/// hook receives an empty argument array.
		/// </summary>
		public static byte[] GuildForbidden()
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[0]);
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GuildForbidden);
			return inStream.GetByteStream();
		}
		/// <summary>
		/// Sends the guild ID as an int, followed by the name through WriteString; how the string
		/// is encoded or length-prefixed is left to InStream.
		/// </summary>
		public static byte[] MyAuditResult(int GuildId, string GuildName)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					GuildId,
					GuildName
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_MyAuditResult);
			inStream.WriteInt(GuildId);
			inStream.WriteString(GuildName);
			return inStream.GetByteStream();
		}
		/// <summary>
		/// Same ID-plus-int layout as the other result builders.
		/// </summary>
		public static byte[] CancelAuditResult(int Result)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Result
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_CancelAuditResult);
			inStream.WriteInt(Result);
			return inStream.GetByteStream();
		}
		/// <summary>
		/// Level is written after the full Guild payload, so a reader reaches it only after
		/// decoding the whole guild record.
		/// </summary>
		public static byte[] MyGuildResult(Guild GuildInfo, int Level)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					GuildInfo,
					Level
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_MyGuildResult);
			Guild.Write(inStream, GuildInfo);
			inStream.WriteInt(Level);
			return inStream.GetByteStream();
		}
		/// <summary>
		/// Paged layout: total Pages, then the current Page, then the list. For page 2 of 5, the
		/// values 5 and then 2 are written before the items. GetGuildContributesResult,
		/// GetGuildManifestResult and GetGuildContributeHistoryResult use the same order.
		/// </summary>
		public static byte[] GetGuildReportResult(int Pages, int Page, GuildReportList List)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Pages,
					Page,
					List
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GetGuildReportResult);
			inStream.WriteInt(Pages);
			inStream.WriteInt(Page);
			GuildReportList.Write(inStream, List);
			return inStream.GetByteStream();
		}
		/// <summary>
		/// A single record, serialized by GuildReportDetail's own Write, with no count or page
		/// prefix.
		/// </summary>
		public static byte[] ViewGuildReportResult(GuildReportDetail Result)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Result
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_ViewGuildReportResult);
			GuildReportDetail.Write(inStream, Result);
			return inStream.GetByteStream();
		}
		/// <summary>
		/// A single record, written by GuildExtraInfo.Write directly after the ID.
		/// </summary>
		public static byte[] GetGuildExtraInfoResult(GuildExtraInfo Result)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Result
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GetGuildExtraInfoResult);
			GuildExtraInfo.Write(inStream, Result);
			return inStream.GetByteStream();
		}
		public static byte[] GetGuildContributesResult(int Pages, int Page, GuildMemberContributeList List)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Pages,
					Page,
					List
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GetGuildContributesResult);
			inStream.WriteInt(Pages);
			inStream.WriteInt(Page);
			GuildMemberContributeList.Write(inStream, List);
			return inStream.GetByteStream();
		}
		/// <summary>
		/// The list is unpaged; only the ID precedes it.
		/// </summary>
		public static byte[] GetGuildUpResult(GuildUpList List)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					List
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GetGuildUpResult);
			GuildUpList.Write(inStream, List);
			return inStream.GetByteStream();
		}
		/// <summary>
		/// From here the level-up, contribute and profit builders each send the ID followed by one
		/// int.
		/// </summary>
		public static byte[] GuildLevelUpResult(int Result)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Result
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GuildLevelUpResult);
			inStream.WriteInt(Result);
			return inStream.GetByteStream();
		}
		public static byte[] GuildContributeResult(int Result)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Result
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GuildContributeResult);
			inStream.WriteInt(Result);
			return inStream.GetByteStream();
		}
		public static byte[] GuildProfitResult(int Result)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Result
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GuildProfitResult);
			inStream.WriteInt(Result);
			return inStream.GetByteStream();
		}
		/// <summary>
		/// GetMemberSkillResult reuses this GuildSkillList layout under a different callback ID.
		/// </summary>
		public static byte[] GetGuildSkillResult(GuildSkillList List)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					List
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GetGuildSkillResult);
			GuildSkillList.Write(inStream, List);
			return inStream.GetByteStream();
		}
		/// <summary>
		/// The skill price and research builders use the ID-plus-int layout.
		/// </summary>
		public static byte[] SetGuildSkillPriceResult(int Result)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Result
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_SetGuildSkillPriceResult);
			inStream.WriteInt(Result);
			return inStream.GetByteStream();
		}
		public static byte[] ResearchGuildSkillResult(int Result)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Result
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_ResearchGuildSkillResult);
			inStream.WriteInt(Result);
			return inStream.GetByteStream();
		}
		/// <summary>
		/// Same Pages, Page, list order as GetGuildReportResult; a single callback ID covers
		/// whatever manifest list the caller supplies.
		/// </summary>
		public static byte[] GetGuildManifestResult(int Pages, int Page, GuildManifestList List)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Pages,
					Page,
					List
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GetGuildManifestResult);
			inStream.WriteInt(Pages);
			inStream.WriteInt(Page);
			GuildManifestList.Write(inStream, List);
			return inStream.GetByteStream();
		}
		/// <summary>
		/// Paged like the report builder, with the contribute-history list serializer.
		/// </summary>
		public static byte[] GetGuildContributeHistoryResult(int Pages, int Page, GuildContributeHistoryList List)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Pages,
					Page,
					List
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GetGuildContributeHistoryResult);
			inStream.WriteInt(Pages);
			inStream.WriteInt(Page);
			GuildContributeHistoryList.Write(inStream, List);
			return inStream.GetByteStream();
		}
		/// <summary>
		/// ID-plus-int layout.
		/// </summary>
		public static byte[] MakeGuildSkillResult(int Result)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					Result
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_MakeGuildSkillResult);
			inStream.WriteInt(Result);
			return inStream.GetByteStream();
		}
		public static byte[] GetMemberSkillResult(GuildSkillList List)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					List
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GetMemberSkillResult);
			GuildSkillList.Write(inStream, List);
			return inStream.GetByteStream();
		}
		/// <summary>
		/// Despite the parameter name List, this writes one GuildElohimBuffInfo record through that
		/// type's Write.
		/// </summary>
		public static byte[] GetGuidElohimRsp(GuildElohimBuffInfo List)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					List
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_GetGuidElohimRsp);
			GuildElohimBuffInfo.Write(inStream, List);
			return inStream.GetByteStream();
		}
		/// <summary>
		/// A single record written by OblationExResourceInfo.Write.
		/// </summary>
		public static byte[] ShowOblationExInfoRsp(OblationExResourceInfo ExInfo)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					ExInfo
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_ShowOblationExInfoRsp);
			OblationExResourceInfo.Write(inStream, ExInfo);
			return inStream.GetByteStream();
		}
		/// <summary>
		/// Writes the int first and then value and succMsg as two strings, in that order; value
		/// travels as text, not as a number.
		/// </summary>
		public static byte[] UpdateElohimFriendValue(int lev, string value, string succMsg)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					lev,
					value,
					succMsg
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_UpdateElohimFriendValue);
			inStream.WriteInt(lev);
			inStream.WriteString(value);
			inStream.WriteString(succMsg);
			return inStream.GetByteStream();
		}
		/// <summary>
		/// Error ID first, then the message. BuyElohimBuffFail, BuyElohimBuffSucc and
		/// ChangeGuildElohimRsp use the same int-then-string layout under their own IDs.
		/// </summary>
		public static byte[] ExElohimFriendValueFail(int errID, string errMsg)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					errID,
					errMsg
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_ExElohimFriendValueFail);
			inStream.WriteInt(errID);
			inStream.WriteString(errMsg);
			return inStream.GetByteStream();
		}
		public static byte[] BuyElohimBuffFail(int errID, string errMsg)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					errID,
					errMsg
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_BuyElohimBuffFail);
			inStream.WriteInt(errID);
			inStream.WriteString(errMsg);
			return inStream.GetByteStream();
		}
		public static byte[] BuyElohimBuffSucc(int succID, string scuuMsg)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					succID,
					scuuMsg
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_BuyElohimBuffSucc);
			inStream.WriteInt(succID);
			inStream.WriteString(scuuMsg);
			return inStream.GetByteStream();
		}
		public static byte[] ChangeGuildElohimRsp(int rspID, string rspMsg)
		{
			if (BeforeCallback != null)
			{
				BeforeCallback(MethodBase.GetCurrentMethod(), new object[]
				{
					rspID,
					rspMsg
				});
			}
			InStream inStream = new InStream();
			inStream.WriteInt(METHOD.CallbackID_ChangeGuildElohimRsp);
			inStream.WriteInt(rspID);
			inStream.WriteString(rspMsg);
			return inStream.GetByteStream();
		}
	}
}
