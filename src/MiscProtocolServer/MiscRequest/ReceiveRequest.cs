/*
 * Decodes one binary request buffer and passes the decoded values to an IReceiveRequest
 * implementation. Parse wraps the bytes in an OutStream, reads a leading Int32 request id and
 * switches on the METHOD constants to pick exactly one __parse method. That method reads the
 * request's fields in a fixed order and then runs three steps on the receiver. First it calls
 * BeforeCall with the session id, the handler's reflected MethodInfo and the decoded values. Then
 * it calls the typed OnX handler with the same values plus the session id. Last it calls AfterCall
 * with the object BeforeCall returned, and a null from BeforeCall skips both of the later steps.
 */
namespace MiscProtocolServer.MiscRequest
{
    using System;
    using System.Reflection;
    using VirtualWorld;

    /// <summary>
    /// Has only static members, so it keeps no state between requests; each call works only with
    /// the receiver, the OutStream and the session id it is given. The parse methods are public, so
    /// a caller holding an OutStream already positioned past the request id can call one directly
    /// without going through Parse.
    /// </summary>
    public sealed class ReceiveRequest
    {
        // request

        
        public static void __parseGetUserDetail(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // The stream has already been advanced past the request id that Parse read, so this
            // string is the first field of the body; reading fields in any order other than the
            // sender's would misplace every later value.
            string roleName = os.ReadString();
            // GetMethod looks the handler up by name on the receiver's runtime type, so the
            // concrete class needs exactly one public method with this name: GetMethod(string)
            // returns null when no such public method exists and throws AmbiguousMatchException
            // when the name is overloaded.
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnGetUserDetail"), roleName);
            // A null from BeforeCall is the only way to stop the request here; the handler and
            // AfterCall are then both skipped, but Parse still returns true for the id.
            if (retobj == null)
                return;
            // The handler takes the decoded values first and the session id last, which is the
            // opposite order from BeforeCall and AfterCall, where the session id comes first.
            receiver.OnGetUserDetail(roleName, sessionID);
            // AfterCall gets the same non-null object BeforeCall returned, a second lookup of the
            // same MethodInfo and the same argument values; if the handler throws, no try/finally
            // is present, so this line is not reached.
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnGetUserDetail"), roleName);
        }
        
        public static void __parseGetAllRank(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // The whole body is one Int32 page; its range is not checked here, so a zero or
            // negative page reaches BeforeCall and OnGetAllRank exactly as sent.
            Int32 page = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnGetAllRank"), page);
            if (retobj == null)
                return;
            receiver.OnGetAllRank(page, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnGetAllRank"), page);
        }
        public static void __parseGetSelfRank(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // The value read as type is forwarded without checking it against any known set; any
            // meaning given to it belongs to the receiver.
            Int32 type = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnGetSelfRank"), type);
            if (retobj == null)
                return;
            receiver.OnGetSelfRank(type, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnGetSelfRank"), type);
        }
        public static void __parseGetRank(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // This body has the same one-Int32 layout as GetAllRank, so only the request id at the
            // start of the buffer decides whether OnGetRank or OnGetAllRank runs.
            Int32 page = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnGetRank"), page);
            if (retobj == null)
                return;
            receiver.OnGetRank(page, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnGetRank"), page);
        }
        public static void __parseGetUserRank(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // No check for an empty name is made here; the string goes unchanged to BeforeCall,
            // OnGetUserRank and AfterCall.
            string name = os.ReadString();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnGetUserRank"), name);
            if (retobj == null)
                return;
            receiver.OnGetUserRank(name, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnGetUserRank"), name);
        }
        public static void __parseGetGuildRankAll(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // The three guild rank requests differ only in their single field: an Int32 page here,
            // an Int32 rank in the next method, and a string guild name in the one after.
            Int32 page = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnGetGuildRankAll"), page);
            if (retobj == null)
                return;
            receiver.OnGetGuildRankAll(page, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnGetGuildRankAll"), page);
        }
        public static void __parseGetGuildRankByRank(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // The rank value is read as a plain Int32 and forwarded as is; no lower or upper bound
            // is applied before the handler sees it.
            Int32 rank = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnGetGuildRankByRank"), rank);
            if (retobj == null)
                return;
            receiver.OnGetGuildRankByRank(rank, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnGetGuildRankByRank"), rank);
        }
        public static void __parseGetGuildRankByGuild(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // The guild is identified by a string here rather than a number, so the sender must
            // write a string in the slot where the other guild rank requests carry an Int32.
            string guildName = os.ReadString();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnGetGuildRankByGuild"), guildName);
            if (retobj == null)
                return;
            receiver.OnGetGuildRankByGuild(guildName, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnGetGuildRankByGuild"), guildName);
        }
        public static void __parseGetHeroRankLevel(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // The Level, Force, Brains and Interior hero rank lists all share this one-Int32 page
            // layout; adding another ranking kind takes a new METHOD constant, a parse method
            // shaped like this one and a matching case in Parse.
            Int32 page = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnGetHeroRankLevel"), page);
            if (retobj == null)
                return;
            receiver.OnGetHeroRankLevel(page, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnGetHeroRankLevel"), page);
        }
        public static void __parseGetHeroRankForce(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            Int32 page = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnGetHeroRankForce"), page);
            if (retobj == null)
                return;
            receiver.OnGetHeroRankForce(page, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnGetHeroRankForce"), page);
        }
        public static void __parseGetHeroRankBrains(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // Same page-only body as the other hero rank list requests; the request id alone
            // routes it to OnGetHeroRankBrains.
            Int32 page = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnGetHeroRankBrains"), page);
            if (retobj == null)
                return;
            receiver.OnGetHeroRankBrains(page, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnGetHeroRankBrains"), page);
        }
        public static void __parseGetHeroRankInterior(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            Int32 page = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnGetHeroRankInterior"), page);
            if (retobj == null)
                return;
            receiver.OnGetHeroRankInterior(page, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnGetHeroRankInterior"), page);
        }
        public static void __parseGetHeroRankLevelByRank(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // The ByRank variants read one Int32 and the ByName variants read one string; nothing
            // in the body marks which type follows, so a body written for the wrong id would be
            // read with the wrong type.
            Int32 rank = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnGetHeroRankLevelByRank"), rank);
            if (retobj == null)
                return;
            receiver.OnGetHeroRankLevelByRank(rank, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnGetHeroRankLevelByRank"), rank);
        }
        public static void __parseGetHeroRankLevelByName(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // The name is handed to OnGetHeroRankLevelByName as read, with no trimming or case
            // change applied here.
            string name = os.ReadString();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnGetHeroRankLevelByName"), name);
            if (retobj == null)
                return;
            receiver.OnGetHeroRankLevelByName(name, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnGetHeroRankLevelByName"), name);
        }
        public static void __parseGetHeroRankForceByRank(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // Force lookups by rank follow the same Int32 layout as the level lookup by rank, so
            // the two differ on the wire only in their request id.
            Int32 rank = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnGetHeroRankForceByRank"), rank);
            if (retobj == null)
                return;
            receiver.OnGetHeroRankForceByRank(rank, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnGetHeroRankForceByRank"), rank);
        }
        public static void __parseGetHeroRankForceByName(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // As with the other ByName requests, the string is the only field, so any bytes after
            // it are left unread.
            string name = os.ReadString();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnGetHeroRankForceByName"), name);
            if (retobj == null)
                return;
            receiver.OnGetHeroRankForceByName(name, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnGetHeroRankForceByName"), name);
        }
        public static void __parseGetHeroRankBrainsByRank(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // Rank position for the Brains ranking, decoded and forwarded without range checks.
            Int32 rank = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnGetHeroRankBrainsByRank"), rank);
            if (retobj == null)
                return;
            receiver.OnGetHeroRankBrainsByRank(rank, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnGetHeroRankBrainsByRank"), rank);
        }
        public static void __parseGetHeroRankBrainsByName(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // The string read here becomes the single argument passed to BeforeCall,
            // OnGetHeroRankBrainsByName and AfterCall, in that order.
            string name = os.ReadString();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnGetHeroRankBrainsByName"), name);
            if (retobj == null)
                return;
            receiver.OnGetHeroRankBrainsByName(name, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnGetHeroRankBrainsByName"), name);
        }
        public static void __parseGetHeroRankInteriorByRank(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // Interior lookups by rank use one Int32 body, matching the other ByRank forms.
            Int32 rank = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnGetHeroRankInteriorByRank"), rank);
            if (retobj == null)
                return;
            receiver.OnGetHeroRankInteriorByRank(rank, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnGetHeroRankInteriorByRank"), rank);
        }
        public static void __parseGetHeroRankInteriorByName(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // Interior lookups by name read one string, matching the other ByName forms.
            string name = os.ReadString();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnGetHeroRankInteriorByName"), name);
            if (retobj == null)
                return;
            receiver.OnGetHeroRankInteriorByName(name, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnGetHeroRankInteriorByName"), name);
        }
        public static void __parseGetHeroRankGenGuByRank(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // GenGu is dispatched in this class only in ByRank and ByName forms; no page-based
            // GenGu request appears among the cases in Parse.
            Int32 rank = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnGetHeroRankGenGuByRank"), rank);
            if (retobj == null)
                return;
            receiver.OnGetHeroRankGenGuByRank(rank, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnGetHeroRankGenGuByRank"), rank);
        }
        public static void __parseGetHeroRankGenGuByName(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // The string is forwarded to OnGetHeroRankGenGuByName with the session id appended as
            // the last argument.
            string name = os.ReadString();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnGetHeroRankGenGuByName"), name);
            if (retobj == null)
                return;
            receiver.OnGetHeroRankGenGuByName(name, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnGetHeroRankGenGuByName"), name);
        }
        public static void __parseGetCityRank(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // City ranks come in the same three forms as guild ranks: an Int32 page here, an Int32
            // rank, and a string name.
            Int32 page = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnGetCityRank"), page);
            if (retobj == null)
                return;
            receiver.OnGetCityRank(page, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnGetCityRank"), page);
        }
        public static void __parseGetCityRankByRank(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // The rank is read as Int32 and passed on; any limit on valid ranks is applied, if at
            // all, by the receiver.
            Int32 rank = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnGetCityRankByRank"), rank);
            if (retobj == null)
                return;
            receiver.OnGetCityRankByRank(rank, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnGetCityRankByRank"), rank);
        }
        public static void __parseGetCityRankByName(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // Name-based city lookup; like the other string bodies it stops reading after the one
            // string.
            string name = os.ReadString();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnGetCityRankByName"), name);
            if (retobj == null)
                return;
            receiver.OnGetCityRankByName(name, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnGetCityRankByName"), name);
        }
        public static void __parseGetHeroRankLevelByNamePage(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // Unlike the other hero rank requests, this body has two fields, a string and then an
            // Int32. For example, a body holding the string s followed by the Int32 2 gives name =
            // s and page = 2. Both values then reach BeforeCall, the handler and AfterCall in that
            // same order.
            string name = os.ReadString();
            Int32 page = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnGetHeroRankLevelByNamePage"), name, page);
            if (retobj == null)
                return;
            receiver.OnGetHeroRankLevelByNamePage(name, page, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnGetHeroRankLevelByNamePage"), name, page);
        }
        
        
        public static void __parseGetTradeConfig(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // The body is empty: the request id alone triggers the call, so BeforeCall and
            // AfterCall get only the session id and MethodInfo, OnGetTradeConfig gets only the
            // session id, and any bytes after the id stay unread.
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnGetTradeConfig"));
            if (retobj == null)
                return;
            receiver.OnGetTradeConfig(sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnGetTradeConfig"));
        }
        public static void __parseSelfTradeList(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // The single Int32 has to stay in the read sequence because OnSelfTradeList takes it
            // as a parameter and BeforeCall and AfterCall receive it as their argument.
            Int32 reserved = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnSelfTradeList"), reserved);
            if (retobj == null)
                return;
            receiver.OnSelfTradeList(reserved, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnSelfTradeList"), reserved);
        }
        public static void __parseTradeList(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // Six fields in this order: pageIndex, count and type as Int32, filter as a string,
            // then item1 and item2 as Int32; because the string sits in the middle, item1 starts
            // wherever ReadString leaves the stream.
            Int32 pageIndex = os.ReadInt();
            Int32 count = os.ReadInt();
            Int32 type = os.ReadInt();
            string filter = os.ReadString();
            Int32 item1 = os.ReadInt();
            Int32 item2 = os.ReadInt();
            // The values passed to BeforeCall and AfterCall follow the order of OnTradeList's
            // parameters without the trailing session id, so the decoded values line up position
            // by position with that handler's parameter list.
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnTradeList"), pageIndex, count, type, filter, item1, item2);
            if (retobj == null)
                return;
            receiver.OnTradeList(pageIndex, count, type, filter, item1, item2, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnTradeList"), pageIndex, count, type, filter, item1, item2);
        }
        public static void __parseTrade(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // Six Int32 values are read back to back; a body of 1, 100, 50, 3, 0, 0 gives type =
            // 1, good = 100, buyPrice = 50, num = 3, item1 = 0 and item2 = 0, and no sign or range
            // check on price or quantity happens here.
            Int32 type = os.ReadInt();
            Int32 good = os.ReadInt();
            Int32 buyPrice = os.ReadInt();
            Int32 num = os.ReadInt();
            Int32 item1 = os.ReadInt();
            Int32 item2 = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnTrade"), type, good, buyPrice, num, item1, item2);
            if (retobj == null)
                return;
            receiver.OnTrade(type, good, buyPrice, num, item1, item2, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnTrade"), type, good, buyPrice, num, item1, item2);
        }
        public static void __parseCancelTrade(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // CancelTrade and Deal have the same two-Int32 body of id then item. For example, a
            // buffer whose id is RequestID_CancelTrade, followed by 7 and 3, yields id = 7 and
            // item = 3. That buffer then leads to OnCancelTrade(7, 3, sessionID).
            Int32 id = os.ReadInt();
            Int32 item = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnCancelTrade"), id, item);
            if (retobj == null)
                return;
            receiver.OnCancelTrade(id, item, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnCancelTrade"), id, item);
        }
        public static void __parseDeal(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // The body is identical to CancelTrade's; only the request id makes OnDeal run
            // instead.
            Int32 id = os.ReadInt();
            Int32 item = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnDeal"), id, item);
            if (retobj == null)
                return;
            receiver.OnDeal(id, item, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnDeal"), id, item);
        }
        public static void __parseDirectBuy(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // DirectBuy and DirectSell each read five Int32 values, in the order type, goods, num,
            // item1, item2, and differ only in which handler they reach.
            Int32 type = os.ReadInt();
            Int32 goods = os.ReadInt();
            Int32 num = os.ReadInt();
            Int32 item1 = os.ReadInt();
            Int32 item2 = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnDirectBuy"), type, goods, num, item1, item2);
            if (retobj == null)
                return;
            receiver.OnDirectBuy(type, goods, num, item1, item2, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnDirectBuy"), type, goods, num, item1, item2);
        }
        public static void __parseDirectSell(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // Same five-field layout as DirectBuy, so the order of these reads has to match what
            // the sender writes for a sell request.
            Int32 type = os.ReadInt();
            Int32 goods = os.ReadInt();
            Int32 num = os.ReadInt();
            Int32 item1 = os.ReadInt();
            Int32 item2 = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnDirectSell"), type, goods, num, item1, item2);
            if (retobj == null)
                return;
            receiver.OnDirectSell(type, goods, num, item1, item2, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnDirectSell"), type, goods, num, item1, item2);
        }
        public static void __parseGetFreeQueue(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // The value read as type is the only field; the same one-Int32 body shape is used by
            // ApplyFriend, Play, TalkI and TalkII.
            Int32 type = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnGetFreeQueue"), type);
            if (retobj == null)
                return;
            receiver.OnGetFreeQueue(type, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnGetFreeQueue"), type);
        }
        public static void __parseUseItem(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // createId is forwarded unchanged to OnUseItem; nothing here checks whether it refers
            // to an existing item.
            Int32 createId = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnUseItem"), createId);
            if (retobj == null)
                return;
            receiver.OnUseItem(createId, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnUseItem"), createId);
        }

        // 好友

        public static void __parseFriendList(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // FriendList and BlackList both read type and then idx; if the sender swaps the two,
            // their meanings swap here without any error.
            Int32 type = os.ReadInt();
            Int32 idx = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnFriendList"), type, idx);
            if (retobj == null)
                return;
            receiver.OnFriendList(type, idx, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnFriendList"), type, idx);
        }
        public static void __parseBlackList(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // The body matches FriendList's exactly, so the request id is what separates the two
            // list queries.
            Int32 type = os.ReadInt();
            Int32 idx = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnBlackList"), type, idx);
            if (retobj == null)
                return;
            receiver.OnBlackList(type, idx, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnBlackList"), type, idx);
        }
        public static void __parseAddFriend(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // Adding to a list names the target by a role string, while the removal requests below
            // identify it by an Int32 id, so add and remove are not symmetric on the wire.
            string role = os.ReadString();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnAddFriend"), role);
            if (retobj == null)
                return;
            receiver.OnAddFriend(role, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnAddFriend"), role);
        }
        public static void __parseAddBlack(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // Same string-only body as AddFriend, routed to OnAddBlack.
            string role = os.ReadString();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnAddBlack"), role);
            if (retobj == null)
                return;
            receiver.OnAddBlack(role, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnAddBlack"), role);
        }
        public static void __parseRemoveFriend(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // Removal takes an Int32 id rather than the role name used when adding.
            Int32 id = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnRemoveFriend"), id);
            if (retobj == null)
                return;
            receiver.OnRemoveFriend(id, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnRemoveFriend"), id);
        }
        public static void __parseRemoveBlack(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // Same Int32 id body as RemoveFriend, routed to OnRemoveBlack.
            Int32 id = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnRemoveBlack"), id);
            if (retobj == null)
                return;
            receiver.OnRemoveBlack(id, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnRemoveBlack"), id);
        }
        public static void __parseApplyFriend(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // One Int32 named type is the whole body and is passed through without checking its
            // value.
            Int32 type = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnApplyFriend"), type);
            if (retobj == null)
                return;
            receiver.OnApplyFriend(type, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnApplyFriend"), type);
        }

        public static void __parseGetGuild(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // Reads a single guild name string; the layout matches GetGuildRankByGuild, but the
            // different request id sends it to OnGetGuild.
            string name = os.ReadString();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnGetGuild"), name);
            if (retobj == null)
                return;
            receiver.OnGetGuild(name, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnGetGuild"), name);
        }

        public static void __parsePlay(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // One Int32 type, forwarded as is to BeforeCall, OnPlay and AfterCall.
            Int32 type = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnPlay"), type);
            if (retobj == null)
                return;
            receiver.OnPlay(type, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnPlay"), type);
        }
        public static void __parseCanGift(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // The id is read as Int32; the check behind OnCanGift happens in the receiver, not
            // here.
            Int32 id = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnCanGift"), id);
            if (retobj == null)
                return;
            receiver.OnCanGift(id, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnCanGift"), id);
        }
        public static void __parseBuyGoods(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // This is the only request here that reads a bool. Its fields come in the order Int32
            // type, Int32 goodsId, bool useType and string attach. useType must be read with
            // ReadBool, so that attach starts at the right position.
            Int32 type = os.ReadInt();
            Int32 goodsId = os.ReadInt();
            bool useType = os.ReadBool();
            string attach = os.ReadString();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnBuyGoods"), type, goodsId, useType, attach);
            if (retobj == null)
                return;
            receiver.OnBuyGoods(type, goodsId, useType, attach, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnBuyGoods"), type, goodsId, useType, attach);
        }
        public static void __parseTalkI(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // TalkI and TalkII have identical one-Int32 bodies and differ only in their request id
            // and handler.
            Int32 type = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnTalkI"), type);
            if (retobj == null)
                return;
            receiver.OnTalkI(type, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnTalkI"), type);
        }
        public static void __parseTalkII(IReceiveRequest receiver, OutStream os, short sessionID)
        {
            // Same body as TalkI, routed to OnTalkII.
            Int32 type = os.ReadInt();
            object retobj = receiver.BeforeCall(sessionID, receiver.GetType().GetMethod("OnTalkII"), type);
            if (retobj == null)
                return;
            receiver.OnTalkII(type, sessionID);
            receiver.AfterCall(sessionID, retobj, receiver.GetType().GetMethod("OnTalkII"), type);
        }

        #region Main Parse Entrance

        /// <summary>
        /// Returns true when the leading id matches one of the listed METHOD constants; for any
        /// other id nothing after the id is read, the receiver is not called, and false is
        /// returned. True means only that the id was recognized, since it is also returned when
        /// BeforeCall returned null. Exceptions from the reads or the receiver calls are not caught
        /// here, so they reach the caller.
        /// </summary>
        public static bool Parse(IReceiveRequest receiver, byte[] stream, short sessionID)
        {
            // A new OutStream is made on each call, so no read position carries over between
            // requests; the buffer must begin with the Int32 request id.
            OutStream os = new OutStream(stream);
            // This read consumes the id before any parser runs, which is why each __parse method
            // starts directly with its body fields.
            int requestID = os.ReadInt();
            // C# requires case labels to be distinct constants, so two METHOD ids with the same
            // value would not compile, and each id reaches exactly one parser.
            switch (requestID)
            {
                #region request
                case METHOD.RequestID_GetUserDetail:
                    // Each case passes the same OutStream and returns right after its parser, so
                    // one buffer triggers at most one handler.
                    __parseGetUserDetail(receiver, os, sessionID);
                    return true;

                case METHOD.RequestID_GetAllRank:
                    __parseGetAllRank(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_GetSelfRank:
                    __parseGetSelfRank(receiver, os, sessionID);
                    return true;

                case METHOD.RequestID_GetRank:
                    __parseGetRank(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_GetUserRank:
                    __parseGetUserRank(receiver, os, sessionID);
                    return true;

                case METHOD.RequestID_GetGuildRankAll:
                    __parseGetGuildRankAll(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_GetGuildRankByRank:
                    __parseGetGuildRankByRank(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_GetGuildRankByGuild:
                    __parseGetGuildRankByGuild(receiver, os, sessionID);
                    return true;

                case METHOD.RequestID_GetHeroRankLevel:
                    __parseGetHeroRankLevel(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_GetHeroRankForce:
                    __parseGetHeroRankForce(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_GetHeroRankBrains:
                    __parseGetHeroRankBrains(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_GetHeroRankInterior:
                    __parseGetHeroRankInterior(receiver, os, sessionID);
                    return true;

                case METHOD.RequestID_GetHeroRankLevelByRank:
                    __parseGetHeroRankLevelByRank(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_GetHeroRankLevelByName:
                    __parseGetHeroRankLevelByName(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_GetHeroRankForceByRank:
                    __parseGetHeroRankForceByRank(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_GetHeroRankForceByName:
                    __parseGetHeroRankForceByName(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_GetHeroRankBrainsByRank:
                    __parseGetHeroRankBrainsByRank(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_GetHeroRankBrainsByName:
                    __parseGetHeroRankBrainsByName(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_GetHeroRankInteriorByRank:
                    __parseGetHeroRankInteriorByRank(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_GetHeroRankInteriorByName:
                    __parseGetHeroRankInteriorByName(receiver, os, sessionID);
                    return true;

                case METHOD.RequestID_GetHeroRankGenGuByRank:
                    __parseGetHeroRankGenGuByRank(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_GetHeroRankGenGuByName:
                    __parseGetHeroRankGenGuByName(receiver, os, sessionID);
                    return true;

                case METHOD.RequestID_GetCityRank:
                    __parseGetCityRank(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_GetCityRankByRank:
                    __parseGetCityRankByRank(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_GetCityRankByName:
                    __parseGetCityRankByName(receiver, os, sessionID);
                    return true;

                case METHOD.RequestID_GetHeroRankLevelByNamePage:
                    // The only hero rank case whose parser reads two fields; keep it paired with
                    // the string-then-Int32 order in its parse method.
                    __parseGetHeroRankLevelByNamePage(receiver, os, sessionID);
                    return true;

                case METHOD.RequestID_GetTradeConfig:
                    // This parser reads nothing after the id, so a buffer holding only this
                    // request id is complete.
                    __parseGetTradeConfig(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_SelfTradeList:
                    __parseSelfTradeList(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_TradeList:
                    __parseTradeList(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_Trade:
                    __parseTrade(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_CancelTrade:
                    __parseCancelTrade(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_Deal:
                    __parseDeal(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_DirectBuy:
                    __parseDirectBuy(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_DirectSell:
                    __parseDirectSell(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_GetFreeQueue:
                    __parseGetFreeQueue(receiver, os, sessionID);
                    return true;

                case METHOD.RequestID_UseItem:
                    // UseItem sits between the trade and friend groups but follows the same
                    // single-call dispatch.
                    __parseUseItem(receiver, os, sessionID);
                    return true;

                case METHOD.RequestID_FriendList:
                    __parseFriendList(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_BlackList:
                    __parseBlackList(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_AddFriend:
                    __parseAddFriend(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_AddBlack:
                    __parseAddBlack(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_RemoveFriend:
                    __parseRemoveFriend(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_RemoveBlack:
                    __parseRemoveBlack(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_ApplyFriend:
                    __parseApplyFriend(receiver, os, sessionID);
                    return true;

                case METHOD.RequestID_GetGuild:
                    __parseGetGuild(receiver, os, sessionID);
                    return true;

                case METHOD.RequestID_Play:
                    __parsePlay(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_CanGift:
                    __parseCanGift(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_BuyGoods:
                    // BuyGoods is the case whose body mixes Int32, bool and string, so it is the
                    // most sensitive to a change in field order on either side.
                    __parseBuyGoods(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_TalkI:
                    __parseTalkI(receiver, os, sessionID);
                    return true;
                case METHOD.RequestID_TalkII:
                    __parseTalkII(receiver, os, sessionID);
                    return true;

                #endregion
                // Any id not listed above ends up here; the switch exits without touching the
                // receiver, and the method returns false.
                default:
                    break;
            }
            // Reached only through the default branch, because every listed case returns true
            // before the switch ends.
            return false;
        }
        #endregion
    }
}
