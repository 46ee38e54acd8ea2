/*
 * Decodes one incoming guild request from a byte array and dispatches it to a typed handler on an
 * IReceiveRequest. Parse reads a leading int opcode, matches it against the METHOD.RequestID_
 * constants, and passes the rest of the stream to the matching __parse method, which reads that
 * request's fields in wire order. Each __parse method wraps the handler in a fixed sequence:
 * BeforeCall is called first with the session, a reflected MethodInfo and the boxed arguments, and
 * a null result cancels the request. Otherwise the handler runs and AfterCall receives
 * BeforeCall's result. Unknown opcodes make Parse return false.
 */
using System;
using VirtualWorld;
using GuildProtocolServer;

namespace GuildProtocolServer.GuildRequest
{
  /// <summary>
  /// Holds only static members and is used without an instance. All per-request state lives in the
  /// stream and locals passed from Parse into one __parse method, so nothing is shared between
  /// calls.
  /// </summary>
  public sealed class ReceiveRequest
  {
      /// <summary>
      /// Reads an ExInfo value with ExInfo.Read, which consumes bytes from os starting just past
      /// the opcode, then runs the BeforeCall, handler, AfterCall sequence. Every __parse method
      /// below repeats this pattern. A null from BeforeCall skips both the handler and AfterCall,
      /// and a non-null value is passed back to AfterCall as the token that pairs the two hooks for
      /// this one request.
      /// </summary>
      public static void __parseExEloHimFriendData( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          ExInfo _ex;
          ExInfo.Read( os , out _ex );
          // The MethodInfo is looked up by name on the receiver's runtime type. Renaming
          // OnExEloHimFriendData therefore also requires changing this string. The object array is
          // a new array holding the argument, so a hook that replaces its elements does not change
          // what the handler gets, which is the local _ex.
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnExEloHimFriendData") , new object[] {_ex});
          // The payload has already been read at this point, so a cancelled request has still
          // consumed its bytes, and Parse still returns true for this opcode.
          if ( _temp == null ) return;
          // In every handler call in this class, sessionID comes last, after the decoded fields.
          receiver.OnExEloHimFriendData(_ex , sessionID );
          // AfterCall gets another new argument array and repeats the reflection lookup instead of
          // reusing BeforeCall's. If the handler throws, there is no finally, so AfterCall is not
          // reached and the token from BeforeCall is never handed back.
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnExEloHimFriendData") , new object[] {_ex});
      }

      /// <summary>
      /// No payload follows the opcode for this request, so os is not read and both hooks receive
      /// an empty argument array.
      /// </summary>
      public static void __parseShowOblationExInfo( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnShowOblationExInfo") , new object[] {});
          if ( _temp == null ) return;
          receiver.OnShowOblationExInfo(sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnShowOblationExInfo") , new object[] {});
      }

      /// <summary>
      /// Reads a single int after the opcode. For example, a buffer holding the opcode and then 3
      /// produces BeforeCall(sessionID, method, {3}), then OnBuyElohimBuffRq(3, sessionID), then
      /// AfterCall with the same token and {3}.
      /// </summary>
      public static void __parseBuyElohimBuffRq( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          int _restoreIndex = os.ReadInt();
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnBuyElohimBuffRq") , new object[] {_restoreIndex});
          if ( _temp == null ) return;
          receiver.OnBuyElohimBuffRq(_restoreIndex , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnBuyElohimBuffRq") , new object[] {_restoreIndex});
      }

      /// <summary>
      /// Reads a string and then an int. The order must match the sender's, because swapping the
      /// two reads would interpret string bytes as the int and shift everything after it.
      /// </summary>
      public static void __parseGuildCreate( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          string guildName = os.ReadString();
          int restoreIndex = os.ReadInt();
          // Arguments sit in the array in handler-signature order, guildName at index 0 and
          // restoreIndex at index 1. A hook that reads the array by position relies on this order
          // matching the handler.
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGuildCreate") , new object[] {guildName,restoreIndex});
          if ( _temp == null ) return;
          receiver.OnGuildCreate(guildName,restoreIndex , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGuildCreate") , new object[] {guildName,restoreIndex});
      }

      /// <summary>
      /// Has no fields after the opcode; only the hooks and the parameterless handler run, with the
      /// session as their only request-specific input.
      /// </summary>
      public static void __parseGuildEnter( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGuildEnter") , new object[] {});
          if ( _temp == null ) return;
          receiver.OnGuildEnter(sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGuildEnter") , new object[] {});
      }

      /// <summary>
      /// Reads one int objectID and passes it through unchanged. No range or existence check
      /// happens here; any validation is left to the hooks or the handler.
      /// </summary>
      public static void __parseGuildView( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          int objectID = os.ReadInt();
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGuildView") , new object[] {objectID});
          if ( _temp == null ) return;
          receiver.OnGuildView(objectID , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGuildView") , new object[] {objectID});
      }

      /// <summary>
      /// Decodes a GuildDiplomatismType through METHOD.GuildDiplomatismType_Read, which advances
      /// the shared stream. The resulting value is boxed into both argument arrays and passed
      /// unboxed to the handler.
      /// </summary>
      public static void __parseGuildDiplomatismView( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          GuildDiplomatismType s_d;
          METHOD.GuildDiplomatismType_Read( os , out s_d );
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGuildDiplomatismView") , new object[] {s_d});
          if ( _temp == null ) return;
          receiver.OnGuildDiplomatismView(s_d , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGuildDiplomatismView") , new object[] {s_d});
      }

      /// <summary>
      /// Reads two ints, startRow then count. With 20 and 10 on the wire, the hooks see {20, 10}
      /// and the handler is called as OnGuildLogView(20, 10, sessionID). No bounds are applied
      /// here, so zero, negative or very large values reach the handler as sent.
      /// </summary>
      public static void __parseGuildLogView( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          int startRow = os.ReadInt();
          int count = os.ReadInt();
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGuildLogView") , new object[] {startRow,count});
          if ( _temp == null ) return;
          receiver.OnGuildLogView(startRow,count , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGuildLogView") , new object[] {startRow,count});
      }

      /// <summary>
      /// Reads four fields in a fixed order: int filterMask, string filterString, int startRow, int
      /// count. The string sits between ints, so its encoded length decides where startRow begins,
      /// and a misread string shifts every later read.
      /// </summary>
      public static void __parseGuildListView( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          int filterMask = os.ReadInt();
          string filterString = os.ReadString();
          int startRow = os.ReadInt();
          int count = os.ReadInt();
          // The four arguments are placed in the array in read order, so index 1 is the string and
          // indexes 2 and 3 are the paging ints.
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGuildListView") , new object[] {filterMask,filterString,startRow,count});
          if ( _temp == null ) return;
          receiver.OnGuildListView(filterMask,filterString,startRow,count , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGuildListView") , new object[] {filterMask,filterString,startRow,count});
      }

      /// <summary>
      /// Uses the same two-int paging layout as the log view. For instance, startRow 0 and count 50
      /// reach OnGuildMemberListView as (0, 50, sessionID).
      /// </summary>
      public static void __parseGuildMemberListView( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          int startRow = os.ReadInt();
          int count = os.ReadInt();
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGuildMemberListView") , new object[] {startRow,count});
          if ( _temp == null ) return;
          receiver.OnGuildMemberListView(startRow,count , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGuildMemberListView") , new object[] {startRow,count});
      }

      /// <summary>
      /// Reads startRow then count for the audit list. These are the only bytes consumed after the
      /// opcode, and any trailing bytes in the buffer are left unread.
      /// </summary>
      public static void __parseGuildAuditListView( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          int startRow = os.ReadInt();
          int count = os.ReadInt();
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGuildAuditListView") , new object[] {startRow,count});
          if ( _temp == null ) return;
          receiver.OnGuildAuditListView(startRow,count , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGuildAuditListView") , new object[] {startRow,count});
      }

      /// <summary>
      /// Carries no payload. Because the hooks get an empty array, they can tell this request apart
      /// only by the MethodInfo and the session.
      /// </summary>
      public static void __parseGuildInviteListView( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGuildInviteListView") , new object[] {});
          if ( _temp == null ) return;
          receiver.OnGuildInviteListView(sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGuildInviteListView") , new object[] {});
      }

      /// <summary>
      /// Also has no fields, like the request above. It differs only in the handler name used for
      /// both the reflection lookup and the call.
      /// </summary>
      public static void __parseGuildUserInviteListView( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGuildUserInviteListView") , new object[] {});
          if ( _temp == null ) return;
          receiver.OnGuildUserInviteListView(sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGuildUserInviteListView") , new object[] {});
      }

      /// <summary>
      /// Reads one string, user, and hands it to OnGuildInvite. The value is neither trimmed nor
      /// checked here, so an empty string passes straight through.
      /// </summary>
      public static void __parseGuildInvite( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          string user = os.ReadString();
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGuildInvite") , new object[] {user});
          if ( _temp == null ) return;
          receiver.OnGuildInvite(user , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGuildInvite") , new object[] {user});
      }

      /// <summary>
      /// Reads a single int guildID. The accept and reject requests below share this exact layout,
      /// so the only difference between them is the opcode that routed here.
      /// </summary>
      public static void __parseGuildInviteAccept( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          int guildID = os.ReadInt();
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGuildInviteAccept") , new object[] {guildID});
          if ( _temp == null ) return;
          receiver.OnGuildInviteAccept(guildID , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGuildInviteAccept") , new object[] {guildID});
      }

      /// <summary>
      /// Reads the same one-int guildID layout as the accept request, but calls
      /// OnGuildInviteReject. The reflection lookup string must be kept in step with that handler
      /// name.
      /// </summary>
      public static void __parseGuildInviteReject( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          int guildID = os.ReadInt();
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGuildInviteReject") , new object[] {guildID});
          if ( _temp == null ) return;
          receiver.OnGuildInviteReject(guildID , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGuildInviteReject") , new object[] {guildID});
      }

      /// <summary>
      /// Reads one int guildID and runs the OnGuildApply handler inside the usual hook sequence.
      /// </summary>
      public static void __parseGuildApply( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          int guildID = os.ReadInt();
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGuildApply") , new object[] {guildID});
          if ( _temp == null ) return;
          receiver.OnGuildApply(guildID , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGuildApply") , new object[] {guildID});
      }

      /// <summary>
      /// Reads one int objectID. The reject request below uses the identical layout and differs
      /// only in the handler it calls.
      /// </summary>
      public static void __parseGuildAccept( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          int objectID = os.ReadInt();
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGuildAccept") , new object[] {objectID});
          if ( _temp == null ) return;
          receiver.OnGuildAccept(objectID , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGuildAccept") , new object[] {objectID});
      }

      /// <summary>
      /// Reads one int objectID and dispatches to OnGuildReject. A null from BeforeCall cancels the
      /// call just as it does for the accept request.
      /// </summary>
      public static void __parseGuildReject( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          int objectID = os.ReadInt();
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGuildReject") , new object[] {objectID});
          if ( _temp == null ) return;
          receiver.OnGuildReject(objectID , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGuildReject") , new object[] {objectID});
      }

      /// <summary>
      /// Reads an int objectID first and then a GuildLevel through METHOD.GuildLevel_Read. The int
      /// must be read first because the level decoder starts wherever the stream position is left.
      /// </summary>
      public static void __parseGuildChangeLevel( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          int objectID = os.ReadInt();
          GuildLevel whichLevel;
          METHOD.GuildLevel_Read( os , out whichLevel );
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGuildChangeLevel") , new object[] {objectID,whichLevel});
          if ( _temp == null ) return;
          receiver.OnGuildChangeLevel(objectID,whichLevel , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGuildChangeLevel") , new object[] {objectID,whichLevel});
      }

      /// <summary>
      /// Reads one string, user, for OnGuildGiveChairman. The string is boxed as-is into both hook
      /// arrays.
      /// </summary>
      public static void __parseGuildGiveChairman( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          string user = os.ReadString();
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGuildGiveChairman") , new object[] {user});
          if ( _temp == null ) return;
          receiver.OnGuildGiveChairman(user , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGuildGiveChairman") , new object[] {user});
      }

      /// <summary>
      /// Has no payload. Only the session identifies who the request applies to when it reaches
      /// OnGuildRevoke.
      /// </summary>
      public static void __parseGuildRevoke( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGuildRevoke") , new object[] {});
          if ( _temp == null ) return;
          receiver.OnGuildRevoke(sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGuildRevoke") , new object[] {});
      }

      /// <summary>
      /// Has no payload, like the revoke request. The hooks get an empty array and OnGuildQuit gets
      /// only sessionID.
      /// </summary>
      public static void __parseGuildQuit( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGuildQuit") , new object[] {});
          if ( _temp == null ) return;
          receiver.OnGuildQuit(sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGuildQuit") , new object[] {});
      }

      /// <summary>
      /// Reads one string, user, and calls OnGuildFire. The layout is the same as the invite and
      /// give-chairman requests.
      /// </summary>
      public static void __parseGuildFire( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          string user = os.ReadString();
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGuildFire") , new object[] {user});
          if ( _temp == null ) return;
          receiver.OnGuildFire(user , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGuildFire") , new object[] {user});
      }

      /// <summary>
      /// Reads three strings back to back, introduce, emblemLargeID and emblemSmallID. Each read
      /// begins where the previous string ended, so the sender must write them in exactly this
      /// order.
      /// </summary>
      public static void __parseGuildModifyInfo( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          string introduce = os.ReadString();
          string emblemLargeID = os.ReadString();
          string emblemSmallID = os.ReadString();
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGuildModifyInfo") , new object[] {introduce,emblemLargeID,emblemSmallID});
          if ( _temp == null ) return;
          receiver.OnGuildModifyInfo(introduce,emblemLargeID,emblemSmallID , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGuildModifyInfo") , new object[] {introduce,emblemLargeID,emblemSmallID});
      }

      /// <summary>
      /// Reads a string guildName, then decodes a GuildDiplomatismType from the bytes after it.
      /// Reversing these two steps would decode the type from the string's bytes.
      /// </summary>
      public static void __parseGuildAddRelation( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          string guildName = os.ReadString();
          GuildDiplomatismType type;
          METHOD.GuildDiplomatismType_Read( os , out type );
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGuildAddRelation") , new object[] {guildName,type});
          if ( _temp == null ) return;
          receiver.OnGuildAddRelation(guildName,type , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGuildAddRelation") , new object[] {guildName,type});
      }

      /// <summary>
      /// Uses the same string-then-GuildDiplomatismType layout as the add-relation request. Only
      /// the opcode and handler differ, so both sides must agree on which opcode means which.
      /// </summary>
      public static void __parseGuildRemoveRelation( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          string guildName = os.ReadString();
          GuildDiplomatismType type;
          METHOD.GuildDiplomatismType_Read( os , out type );
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGuildRemoveRelation") , new object[] {guildName,type});
          if ( _temp == null ) return;
          receiver.OnGuildRemoveRelation(guildName,type , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGuildRemoveRelation") , new object[] {guildName,type});
      }

      /// <summary>
      /// Has no payload. OnMyAudit receives only the session.
      /// </summary>
      public static void __parseMyAudit( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnMyAudit") , new object[] {});
          if ( _temp == null ) return;
          receiver.OnMyAudit(sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnMyAudit") , new object[] {});
      }

      /// <summary>
      /// Reads one int objectID and passes it to OnCancelAudit within the hook sequence.
      /// </summary>
      public static void __parseCancelAudit( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          int objectID = os.ReadInt();
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnCancelAudit") , new object[] {objectID});
          if ( _temp == null ) return;
          receiver.OnCancelAudit(objectID , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnCancelAudit") , new object[] {objectID});
      }

      /// <summary>
      /// Has no fields to read. The hooks receive an empty argument array.
      /// </summary>
      public static void __parseMyGuild( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnMyGuild") , new object[] {});
          if ( _temp == null ) return;
          receiver.OnMyGuild(sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnMyGuild") , new object[] {});
      }

      /// <summary>
      /// Reads startRow and count as two ints. For example, 100 and 25 give the hook array {100,
      /// 25} and the call OnGetGuildReport(100, 25, sessionID).
      /// </summary>
      public static void __parseGetGuildReport( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          int startRow = os.ReadInt();
          int count = os.ReadInt();
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGetGuildReport") , new object[] {startRow,count});
          if ( _temp == null ) return;
          receiver.OnGetGuildReport(startRow,count , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGetGuildReport") , new object[] {startRow,count});
      }

      /// <summary>
      /// Reads one int gameID. It is the only request here whose single int is named gameID, but it
      /// is read exactly like the objectID requests.
      /// </summary>
      public static void __parseViewGuildReport( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          int gameID = os.ReadInt();
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnViewGuildReport") , new object[] {gameID});
          if ( _temp == null ) return;
          receiver.OnViewGuildReport(gameID , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnViewGuildReport") , new object[] {gameID});
      }

      /// <summary>
      /// Has no payload. Both hooks and OnGetGuildExtraInfo run with nothing decoded from the
      /// stream.
      /// </summary>
      public static void __parseGetGuildExtraInfo( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGetGuildExtraInfo") , new object[] {});
          if ( _temp == null ) return;
          receiver.OnGetGuildExtraInfo(sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGetGuildExtraInfo") , new object[] {});
      }

      /// <summary>
      /// Reads the two-int startRow and count pair and forwards both values unchanged to
      /// OnGetGuildHRLog.
      /// </summary>
      public static void __parseGetGuildHRLog( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          int startRow = os.ReadInt();
          int count = os.ReadInt();
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGetGuildHRLog") , new object[] {startRow,count});
          if ( _temp == null ) return;
          receiver.OnGetGuildHRLog(startRow,count , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGetGuildHRLog") , new object[] {startRow,count});
      }

      /// <summary>
      /// Reads startRow then count for OnGetGuildContributes. As in every paging request here,
      /// count is not capped before it reaches the handler.
      /// </summary>
      public static void __parseGetGuildContributes( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          int startRow = os.ReadInt();
          int count = os.ReadInt();
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGetGuildContributes") , new object[] {startRow,count});
          if ( _temp == null ) return;
          receiver.OnGetGuildContributes(startRow,count , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGetGuildContributes") , new object[] {startRow,count});
      }

      /// <summary>
      /// Has no payload. Only the session is passed to OnGetGuildUp.
      /// </summary>
      public static void __parseGetGuildUp( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGetGuildUp") , new object[] {});
          if ( _temp == null ) return;
          receiver.OnGetGuildUp(sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGetGuildUp") , new object[] {});
      }

      /// <summary>
      /// Has no fields to read. A cancelling BeforeCall is the only thing that can stop
      /// OnGuildLevelUp from running here.
      /// </summary>
      public static void __parseGuildLevelUp( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGuildLevelUp") , new object[] {});
          if ( _temp == null ) return;
          receiver.OnGuildLevelUp(sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGuildLevelUp") , new object[] {});
      }

      /// <summary>
      /// Reads two ints, which then num. With 2 and 500 on the wire, the handler is called as
      /// OnGuildContribute(2, 500, sessionID). A negative num passes through unchanged.
      /// </summary>
      public static void __parseGuildContribute( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          int which = os.ReadInt();
          int num = os.ReadInt();
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGuildContribute") , new object[] {which,num});
          if ( _temp == null ) return;
          receiver.OnGuildContribute(which,num , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGuildContribute") , new object[] {which,num});
      }

      /// <summary>
      /// Reads the same which-then-num pair as the contribute request and forwards it to
      /// OnGuildProfit. The two requests are told apart only by opcode.
      /// </summary>
      public static void __parseGuildProfit( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          int which = os.ReadInt();
          int num = os.ReadInt();
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGuildProfit") , new object[] {which,num});
          if ( _temp == null ) return;
          receiver.OnGuildProfit(which,num , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGuildProfit") , new object[] {which,num});
      }

      /// <summary>
      /// Has no payload. OnGetGuildSkill is called with sessionID alone.
      /// </summary>
      public static void __parseGetGuildSkill( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGetGuildSkill") , new object[] {});
          if ( _temp == null ) return;
          receiver.OnGetGuildSkill(sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGetGuildSkill") , new object[] {});
      }

      /// <summary>
      /// Reads an int type followed by an int price. For example, 1 and 300 become the array {1,
      /// 300} and the call OnSetGuildSkillPrice(1, 300, sessionID).
      /// </summary>
      public static void __parseSetGuildSkillPrice( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          int type = os.ReadInt();
          int price = os.ReadInt();
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnSetGuildSkillPrice") , new object[] {type,price});
          if ( _temp == null ) return;
          receiver.OnSetGuildSkillPrice(type,price , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnSetGuildSkillPrice") , new object[] {type,price});
      }

      /// <summary>
      /// Reads one int objectID and calls OnResearchGuildSkill within the hook sequence.
      /// </summary>
      public static void __parseResearchGuildSkill( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          int objectID = os.ReadInt();
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnResearchGuildSkill") , new object[] {objectID});
          if ( _temp == null ) return;
          receiver.OnResearchGuildSkill(objectID , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnResearchGuildSkill") , new object[] {objectID});
      }

      /// <summary>
      /// Reads the two-int startRow and count paging pair for OnGetGuildIncomeManifest.
      /// </summary>
      public static void __parseGetGuildIncomeManifest( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          int startRow = os.ReadInt();
          int count = os.ReadInt();
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGetGuildIncomeManifest") , new object[] {startRow,count});
          if ( _temp == null ) return;
          receiver.OnGetGuildIncomeManifest(startRow,count , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGetGuildIncomeManifest") , new object[] {startRow,count});
      }

      /// <summary>
      /// Reads startRow then count, with the same layout as the income manifest request. Only the
      /// handler differs, here OnGetGuildPayoutManifest.
      /// </summary>
      public static void __parseGetGuildPayoutManifest( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          int startRow = os.ReadInt();
          int count = os.ReadInt();
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGetGuildPayoutManifest") , new object[] {startRow,count});
          if ( _temp == null ) return;
          receiver.OnGetGuildPayoutManifest(startRow,count , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGetGuildPayoutManifest") , new object[] {startRow,count});
      }

      /// <summary>
      /// Reads the startRow and count pair and forwards it to OnGetGuildContributeHistory.
      /// </summary>
      public static void __parseGetGuildContributeHistory( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          int startRow = os.ReadInt();
          int count = os.ReadInt();
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGetGuildContributeHistory") , new object[] {startRow,count});
          if ( _temp == null ) return;
          receiver.OnGetGuildContributeHistory(startRow,count , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGetGuildContributeHistory") , new object[] {startRow,count});
      }

      /// <summary>
      /// Reads three ints: objectID, then startRow, then count. With 7, 0 and 20 on the wire, the
      /// hooks see {7, 0, 20} and the handler is called as OnGetGuildMemberContributeHistory(7, 0,
      /// 20, sessionID).
      /// </summary>
      public static void __parseGetGuildMemberContributeHistory( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          int objectID = os.ReadInt();
          int startRow = os.ReadInt();
          int count = os.ReadInt();
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGetGuildMemberContributeHistory") , new object[] {objectID,startRow,count});
          if ( _temp == null ) return;
          receiver.OnGetGuildMemberContributeHistory(objectID,startRow,count , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGetGuildMemberContributeHistory") , new object[] {objectID,startRow,count});
      }

      /// <summary>
      /// Reads one int objectID and calls OnMakeGuildSkill within the usual sequence.
      /// </summary>
      public static void __parseMakeGuildSkill( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          int objectID = os.ReadInt();
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnMakeGuildSkill") , new object[] {objectID});
          if ( _temp == null ) return;
          receiver.OnMakeGuildSkill(objectID , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnMakeGuildSkill") , new object[] {objectID});
      }

      /// <summary>
      /// Has no payload. Both hooks receive an empty array for OnGetMemberSkill.
      /// </summary>
      public static void __parseGetMemberSkill( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGetMemberSkill") , new object[] {});
          if ( _temp == null ) return;
          receiver.OnGetMemberSkill(sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGetMemberSkill") , new object[] {});
      }

      /// <summary>
      /// Has no fields after the opcode. The string passed to GetMethod must match the handler name
      /// OnGetGuilEloHimInfo exactly as it is spelled.
      /// </summary>
      public static void __parseGetGuilEloHimInfo( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnGetGuilEloHimInfo") , new object[] {});
          if ( _temp == null ) return;
          receiver.OnGetGuilEloHimInfo(sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnGetGuilEloHimInfo") , new object[] {});
      }

      /// <summary>
      /// Decodes an EnumElohim with METHOD.EnumElohim_Read from the bytes after the opcode. The
      /// resulting value is the handler's only decoded argument.
      /// </summary>
      public static void __parseChangeGuildElohimReq( IReceiveRequest receiver , VirtualWorld.OutStream os , short sessionID )
      {
          EnumElohim type;
          METHOD.EnumElohim_Read( os , out type );
          object _temp = receiver.BeforeCall(sessionID , receiver.GetType().GetMethod("OnChangeGuildElohimReq") , new object[] {type});
          if ( _temp == null ) return;
          receiver.OnChangeGuildElohimReq(type , sessionID );
          receiver.AfterCall(sessionID , _temp , receiver.GetType().GetMethod("OnChangeGuildElohimReq") , new object[] {type});
      }

      /// <summary>
      /// Entry point for one request buffer. It wraps the bytes in a new OutStream, reads the first
      /// int as the opcode, and switches on it. The stream is local, so each call starts at the
      /// beginning of the buffer and no other call sees its position. A true result means only that
      /// the opcode was recognised; it is returned even when BeforeCall cancelled the handler.
      /// </summary>
      public static bool Parse( IReceiveRequest receiver , byte[] stream , short sessionID )
      {
          OutStream s = new OutStream(stream);
          // The opcode has to be read before any case runs, because every __parse method assumes
          // the stream is positioned just after it.
          Int32 opcode = s.ReadInt();
          // Each case label is a METHOD constant, and C# rejects duplicate constants in one
          // switch. Adding a request therefore means adding a distinct RequestID constant, a case
          // here and a matching __parse method.
          switch ( opcode )
          {
              // Each case passes the same stream s onward, so the chosen __parse method continues
              // reading where the opcode read stopped.
              case METHOD.RequestID_ExEloHimFriendData:
                  __parseExEloHimFriendData(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_ShowOblationExInfo:
                  __parseShowOblationExInfo(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_BuyElohimBuffRq:
                  __parseBuyElohimBuffRq(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GuildCreate:
                  __parseGuildCreate(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GuildEnter:
                  __parseGuildEnter(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GuildView:
                  __parseGuildView(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GuildDiplomatismView:
                  __parseGuildDiplomatismView(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GuildLogView:
                  __parseGuildLogView(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GuildListView:
                  __parseGuildListView(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GuildMemberListView:
                  __parseGuildMemberListView(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GuildAuditListView:
                  __parseGuildAuditListView(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GuildInviteListView:
                  __parseGuildInviteListView(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GuildUserInviteListView:
                  __parseGuildUserInviteListView(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GuildInvite:
                  __parseGuildInvite(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GuildInviteAccept:
                  __parseGuildInviteAccept(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GuildInviteReject:
                  __parseGuildInviteReject(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GuildApply:
                  __parseGuildApply(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GuildAccept:
                  __parseGuildAccept(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GuildReject:
                  __parseGuildReject(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GuildChangeLevel:
                  __parseGuildChangeLevel(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GuildGiveChairman:
                  __parseGuildGiveChairman(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GuildRevoke:
                  __parseGuildRevoke(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GuildQuit:
                  __parseGuildQuit(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GuildFire:
                  __parseGuildFire(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GuildModifyInfo:
                  __parseGuildModifyInfo(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GuildAddRelation:
                  __parseGuildAddRelation(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GuildRemoveRelation:
                  __parseGuildRemoveRelation(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_MyAudit:
                  __parseMyAudit(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_CancelAudit:
                  __parseCancelAudit(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_MyGuild:
                  __parseMyGuild(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GetGuildReport:
                  __parseGetGuildReport(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_ViewGuildReport:
                  __parseViewGuildReport(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GetGuildExtraInfo:
                  __parseGetGuildExtraInfo(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GetGuildHRLog:
                  __parseGetGuildHRLog(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GetGuildContributes:
                  __parseGetGuildContributes(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GetGuildUp:
                  __parseGetGuildUp(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GuildLevelUp:
                  __parseGuildLevelUp(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GuildContribute:
                  __parseGuildContribute(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GuildProfit:
                  __parseGuildProfit(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GetGuildSkill:
                  __parseGetGuildSkill(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_SetGuildSkillPrice:
                  __parseSetGuildSkillPrice(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_ResearchGuildSkill:
                  __parseResearchGuildSkill(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GetGuildIncomeManifest:
                  __parseGetGuildIncomeManifest(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GetGuildPayoutManifest:
                  __parseGetGuildPayoutManifest(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GetGuildContributeHistory:
                  __parseGetGuildContributeHistory(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GetGuildMemberContributeHistory:
                  __parseGetGuildMemberContributeHistory(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_MakeGuildSkill:
                  __parseMakeGuildSkill(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GetMemberSkill:
                  __parseGetMemberSkill(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_GetGuilEloHimInfo:
                  __parseGetGuilEloHimInfo(receiver , s , sessionID );
                  return true;
              case METHOD.RequestID_ChangeGuildElohimReq:
                  __parseChangeGuildElohimReq(receiver , s , sessionID );
                  return true;
          }
          // Reached only for opcodes with no matching case. No field is read, no hook or handler
          // is called, and the caller can tell an unrecognised request from a recognised one by
          // this false result.
          return false;
      }

  }
}
