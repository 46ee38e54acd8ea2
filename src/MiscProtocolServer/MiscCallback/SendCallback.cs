/*
 * Turns server-side results into outgoing byte packets, with one static builder per reply. Every
 * builder follows the same steps. If BeforeCallback is set, it is invoked first with the builder's
 * own MethodBase and its arguments. A fresh InStream then receives the builder's
 * METHOD.CallbackID_ constant as an int, followed by the payload in parameter order, and
 * GetByteStream returns the bytes. BeforeCallback is the only shared state, and no builder keeps
 * its stream, so each call yields an independent array.
 */
using System;
using VirtualWorld;
using System.Reflection;

namespace MiscProtocolServer.MiscCallback
{
    /// <summary>
    /// Apart from BeforeCallback this class keeps no state, so builders can be called in any order
    /// and from anywhere. A new reply needs a method with the same shape: hook check, ID first,
    /// then fields.
    /// </summary>
    public class SendCallback
    {
        /// <summary>
        /// In the hook, method is the builder that fired and arguments are its parameters in
        /// declaration order. Int32 values such as Result arrive boxed in the array.
        /// </summary>
        public delegate void BeforeCallbackHandler(MethodBase method, params object[] arguments);

        /// <summary>
        /// One static hook covers every builder in the process. Plain assignment replaces earlier
        /// handlers, while += chains them, and each chained handler runs in turn. Leaving it null
        /// skips the hook entirely.
        /// </summary>
        public static BeforeCallbackHandler BeforeCallback;
        /// <summary>
        /// 返回三国对战平台玩家信息
        /// </summary>
        /// <param name="Detail"></param>
        /// <returns></returns>
        public static byte[] GetUserDetailResult(UserDetail Detail)
        {
            // Because of the null check, GetCurrentMethod and the params array are only evaluated
            // when a hook is set. The handler runs before any byte is written, so if it throws, no
            // packet is produced.
            if(BeforeCallback !=  null)BeforeCallback(MethodInfo.GetCurrentMethod(), Detail);
            // A new stream per call keeps bytes from separate calls from ever mixing into one
            // packet.
            InStream Stream = new InStream();
            // The callback ID is always the first int of a packet. It alone tells apart replies
            // whose payloads have identical shape, such as the many builders that write only one
            // Result int.
            Stream.WriteInt(METHOD.CallbackID_GetUserDetailResult);
            // The detail object is serialized by its own static Write. Its field layout is defined
            // there, not in this class.
            UserDetail.Write(Stream , Detail);
            // The returned array holds the ID followed by the payload, in the order written above.
            return Stream.GetByteStream();
        }

        /// <summary>
        /// 返回玩家排名
        /// </summary>
        /// <param name="Pages"></param>
        /// <param name="Page"></param>
        /// <param name="Ranks"></param>
        /// <returns></returns>
        public static byte[] RanksResult(Int32 Pages ,Int32 Page ,RankInfoList Ranks)
        {
            // The hook receives Pages, Page, Ranks, the same order in which they are written
            // below.
            if(BeforeCallback !=  null)BeforeCallback(MethodInfo.GetCurrentMethod(), Pages, Page, Ranks);
            InStream Stream = new InStream();
            Stream.WriteInt(METHOD.CallbackID_RanksResult);
            // Paged replies write Pages and then Page as two ints ahead of the list. Swapping
            // these two lines would swap their positions in the packet.
            Stream.WriteInt(Pages);
            Stream.WriteInt(Page);
            // The list goes last, so its variable length never shifts the fixed-position ints
            // ahead of it.
            RankInfoList.Write(Stream , Ranks);
            return Stream.GetByteStream();
        }

        /// <summary>
        /// 返回排名结果
        /// </summary>
        /// <param name="Pages"></param>
        /// <param name="Page"></param>
        /// <param name="Ranks"></param>
        /// <returns></returns>
        public static byte[] GuildRanksResult(Int32 Pages ,Int32 Page ,GuildRankInfoList Ranks)
        {
            if(BeforeCallback !=  null)BeforeCallback(MethodInfo.GetCurrentMethod(), Pages, Page, Ranks);
            InStream Stream = new InStream();
            // Same header layout as RanksResult. Only the ID and the list type whose Write is
            // called differ.
            Stream.WriteInt(METHOD.CallbackID_GuildRanksResult);
            Stream.WriteInt(Pages);
            Stream.WriteInt(Page);
            GuildRankInfoList.Write(Stream , Ranks);
            return Stream.GetByteStream();
        }

        /// <summary>
        /// 返回神仙排名结果
        /// </summary>
        /// <param name="Pages"></param>
        /// <param name="Page"></param>
        /// <param name="Ranks"></param>
        /// <returns></returns>
        public static byte[] HeroRanksResult(Int32 Pages ,Int32 Page ,HeroRankInfoList Ranks)
        {
            if(BeforeCallback !=  null)BeforeCallback(MethodInfo.GetCurrentMethod(), Pages, Page, Ranks);
            InStream Stream = new InStream();
            Stream.WriteInt(METHOD.CallbackID_HeroRanksResult);
            Stream.WriteInt(Pages);
            Stream.WriteInt(Page);
            // HeroRankInfoList serializes its own entries after the same ID, Pages and Page
            // header.
            HeroRankInfoList.Write(Stream , Ranks);
            return Stream.GetByteStream();
        }

        /// <summary>
        /// 返回城池排名结果
        /// </summary>
        /// <param name="Pages"></param>
        /// <param name="Page"></param>
        /// <param name="Ranks"></param>
        /// <returns></returns>
        public static byte[] CityRanksResult(Int32 Pages ,Int32 Page ,CityRankInfoList Ranks)
        {
            if(BeforeCallback !=  null)BeforeCallback(MethodInfo.GetCurrentMethod(), Pages, Page, Ranks);
            InStream Stream = new InStream();
            Stream.WriteInt(METHOD.CallbackID_CityRanksResult);
            Stream.WriteInt(Pages);
            Stream.WriteInt(Page);
            // CityRankInfoList follows the same paged header. Its entry format lives in that
            // type's Write.
            CityRankInfoList.Write(Stream , Ranks);
            return Stream.GetByteStream();
        }

        /// <summary>
        /// 交易配置返回
        /// </summary>
        /// <param name="Config"></param>
        /// <returns></returns>
        public static byte[] TradeConfigCallback(TradeConfig Config)
        {
            if(BeforeCallback !=  null)BeforeCallback(MethodInfo.GetCurrentMethod(), Config);
            InStream Stream = new InStream();
            Stream.WriteInt(METHOD.CallbackID_TradeConfigCallback);
            // This is a single-object reply: the ID followed by whatever TradeConfig.Write emits,
            // with no page header.
            TradeConfig.Write(Stream,Config);
            return Stream.GetByteStream();
        }

        /// <summary>
        /// 回复交易物品列表
        /// </summary>
        /// <param name="DealList"></param>
        /// <returns></returns>
        public static byte[] SelfTradeListCallback(DealItems DealList)
        {
            if(BeforeCallback !=  null)BeforeCallback(MethodInfo.GetCurrentMethod(), DealList);
            InStream Stream = new InStream();
            Stream.WriteInt(METHOD.CallbackID_SelfTradeListCallback);
            // This uses DealItems just like TradeListCallback, but it has its own ID and no
            // Pages/Page ints. The two packets therefore differ in both the leading ID and the
            // header length.
            DealItems.Write(Stream,DealList);
            return Stream.GetByteStream();
        }

        /// <summary>
        /// 回复交易物品列表
        /// </summary>
        /// <param name="Pages"></param>
        /// <param name="Page"></param>
        /// <param name="DealList"></param>
        /// <returns></returns>
        public static byte[] TradeListCallback(Int32 Pages ,Int32 Page ,DealItems DealList)
        {
            if(BeforeCallback !=  null)BeforeCallback(MethodInfo.GetCurrentMethod(), Pages, Page, DealList);
            InStream Stream = new InStream();
            // For example, TradeListCallback(3, 1, list) writes the TradeListCallback ID, then 3,
            // then 1, then the list.
            Stream.WriteInt(METHOD.CallbackID_TradeListCallback);
            Stream.WriteInt(Pages);
            Stream.WriteInt(Page);
            DealItems.Write(Stream , DealList);
            return Stream.GetByteStream();
        }

        /// <summary>
        /// 交易返回
        /// </summary>
        /// <param name="Result"></param>
        /// <returns></returns>
        public static byte[] TradeResult(Int32 Result)
        {
            if(BeforeCallback !=  null)BeforeCallback(MethodInfo.GetCurrentMethod(), Result);
            InStream Stream = new InStream();
            Stream.WriteInt(METHOD.CallbackID_TradeResult);
            // A result-only reply is exactly two ints. For example, TradeResult(5) yields the
            // TradeResult ID followed by 5. Nothing here checks the value's range, so any Int32
            // passes through unchanged.
            Stream.WriteInt(Result);
            return Stream.GetByteStream();
        }

        /// <summary>
        /// 取消交易
        /// </summary>
        /// <param name="Result"></param>
        /// <returns></returns>
        public static byte[] CancelTradeResult(Int32 Result)
        {
            if(BeforeCallback !=  null)BeforeCallback(MethodInfo.GetCurrentMethod(), Result);
            InStream Stream = new InStream();
            // The layout is identical to TradeResult, so the leading ID is the only difference in
            // the bytes.
            Stream.WriteInt(METHOD.CallbackID_CancelTradeResult);
            Stream.WriteInt(Result);
            return Stream.GetByteStream();
        }

        /// <summary>
        /// 成功/不成功交易响应
        /// </summary>
        /// <param name="Result"></param>
        /// <returns></returns>
        public static byte[] DealResult(Int32 Result)
        {
            if(BeforeCallback !=  null)BeforeCallback(MethodInfo.GetCurrentMethod(), Result);
            InStream Stream = new InStream();
            // This is another two-int reply with the same shape as TradeResult and
            // CancelTradeResult.
            Stream.WriteInt(METHOD.CallbackID_DealResult);
            Stream.WriteInt(Result);
            return Stream.GetByteStream();
        }

        /// <summary>
        /// 玩家间交易物品买进
        /// </summary>
        /// <param name="Result"></param>
        /// <returns></returns>
        public static byte[] DirectBuyResult(Int32 Result)
        {
            if(BeforeCallback !=  null)BeforeCallback(MethodInfo.GetCurrentMethod(), Result);
            InStream Stream = new InStream();
            // Buy and sell replies share the two-int layout. DirectBuyResult and DirectSellResult
            // differ only by the constant written here.
            Stream.WriteInt(METHOD.CallbackID_DirectBuyResult);
            Stream.WriteInt(Result);
            return Stream.GetByteStream();
        }

        /// <summary>
        /// 玩家间交易物品卖
        /// </summary>
        /// <param name="Result"></param>
        /// <returns></returns>
        public static byte[] DirectSellResult(Int32 Result)
        {
            if(BeforeCallback !=  null)BeforeCallback(MethodInfo.GetCurrentMethod(), Result);
            InStream Stream = new InStream();
            Stream.WriteInt(METHOD.CallbackID_DirectSellResult);
            Stream.WriteInt(Result );
            return Stream.GetByteStream();
        }

        /// <summary>
        /// 查询排队量返回
        /// </summary>
        /// <param name="Count"></param>
        /// <returns></returns>
        public static byte[] GetFreeQueueResult(Int32 Count)
        {
            if(BeforeCallback !=  null)BeforeCallback(MethodInfo.GetCurrentMethod(), Count);
            InStream Stream = new InStream();
            Stream.WriteInt(METHOD.CallbackID_GetFreeQueueResult);
            // Count is written as given, so zero or negative values go out unchanged.
            Stream.WriteInt(Count);
            return Stream.GetByteStream();
        }


        /// <summary>
        /// 建造/研究返回
        /// </summary>
        /// <param name="Result"></param>
        /// <returns></returns>
        public static byte[] UseItemResult(Int32 Result)
        {
            if(BeforeCallback !=  null)BeforeCallback(MethodInfo.GetCurrentMethod(), Result);
            InStream Stream = new InStream();
            Stream.WriteInt(METHOD.CallbackID_UseItemResult);
            // This is the same two-int shape as the trade results: the ID, then Result.
            Stream.WriteInt(Result);
            return Stream.GetByteStream();
        }

        /// <summary>
        /// 摇钱树
        /// </summary>
        /// <param name="Money"></param>
        /// <param name="Reputation"></param>
        /// <param name="Gift"></param>
        /// <param name="Title"></param>
        /// <returns></returns>
        public static byte[] RefreshEmperorInfo(Int32 Money , String Reputation , Int32 Gift , String Title)
        {
            if(BeforeCallback !=  null)BeforeCallback(MethodInfo.GetCurrentMethod(), Money, Reputation, Gift, Title);
            InStream Stream = new InStream();
            // The layout after the ID mixes types: int, string, int, string.
            Stream.WriteInt(METHOD.CallbackID_RefreshEmperorInfo);
            Stream.WriteInt(Money);
            // Reputation is a String here, so it goes through WriteString rather than WriteInt.
            // Changing its parameter type would change the bytes this builder produces.
            Stream.WriteString(Reputation);
            Stream.WriteInt(Gift);
            // Title is written last, after Gift. The receiving side must read the fields in
            // exactly this sequence.
            Stream.WriteString(Title);
            return Stream.GetByteStream();
        }

        /// <summary>
        /// 城池兵力更新
        /// </summary>
        /// <param name="CityID"></param>
        /// <param name="SoldierID"></param>
        /// <param name="SoldierAmount"></param>
        /// <returns></returns>
        public static byte[] RefreshArmy(Int32 CityID , Int32 SoldierID , Int32 SoldierAmount)
        {
            if(BeforeCallback !=  null)BeforeCallback(MethodInfo.GetCurrentMethod(), CityID, SoldierID, SoldierAmount);
            InStream Stream = new InStream();
            // Three ints follow the ID in fixed order: CityID, SoldierID, SoldierAmount. None of
            // them is validated here.
            Stream.WriteInt(METHOD.CallbackID_RefreshArmy);
            Stream.WriteInt(CityID);
            Stream.WriteInt(SoldierID);
            Stream.WriteInt(SoldierAmount);
            return Stream.GetByteStream();
        }





        /// <summary>
        /// 好友/黑名单反馈列表
        /// </summary>
        /// <param name="Pages"></param>
        /// <param name="Page"></param>
        /// <param name="FBList"></param>
        /// <returns></returns>
        public static byte[] FBListResult(Int32 Pages ,Int32 Page ,FItems FBList)
        {
            if(BeforeCallback !=  null)BeforeCallback(MethodInfo.GetCurrentMethod(), Pages, Page, FBList);
            InStream Stream = new InStream();
            Stream.WriteInt(METHOD.CallbackID_FBListResult);
            Stream.WriteInt(Pages);
            Stream.WriteInt(Page);
            // The list is FItems, the same type AllBlackList writes, but here it sits behind the
            // Pages/Page header.
            FItems.Write(Stream , FBList);
            return Stream.GetByteStream();
        }

        /// <summary>
        /// 加好友结果返回
        /// </summary>
        /// <param name="Result"></param>
        /// <returns></returns>
        public static byte[] AddFriendResult(Int32 Result)
        {
            if(BeforeCallback !=  null)BeforeCallback(MethodInfo.GetCurrentMethod(), Result);
            InStream Stream = new InStream();
            // The add and remove replies for friends and for the black list all write the same two
            // ints. Only their four IDs separate them.
            Stream.WriteInt(METHOD.CallbackID_AddFriendResult);
            Stream.WriteInt(Result);
            return Stream.GetByteStream();
        }

        /// <summary>
        /// 加黑名单结果返回
        /// </summary>
        /// <param name="Result"></param>
        /// <returns></returns>
        public static byte[] AddBlackResult(Int32 Result)
        {
            if(BeforeCallback !=  null)BeforeCallback(MethodInfo.GetCurrentMethod(), Result);
            InStream Stream = new InStream();
            // Same two-int layout as AddFriendResult, with a different ID.
            Stream.WriteInt(METHOD.CallbackID_AddBlackResult);
            Stream.WriteInt(Result);
            return Stream.GetByteStream();
        }

        /// <summary>
        ///减好友结果返回
        /// </summary>
        /// <param name="Result"></param>
        /// <returns></returns>
        public static byte[] RemoveFriendResult(Int32 Result)
        {
            if(BeforeCallback !=  null)BeforeCallback(MethodInfo.GetCurrentMethod(), Result);
            InStream Stream = new InStream();
            // The removal reply mirrors the add reply's layout.
            Stream.WriteInt(METHOD.CallbackID_RemoveFriendResult);
            Stream.WriteInt(Result);
            return Stream.GetByteStream();
        }

        /// <summary>
        /// 减黑名单结果返回
        /// </summary>
        /// <param name="Result"></param>
        /// <returns></returns>
        public static byte[] RemoveBlackResult(Int32 Result)
        {
            if(BeforeCallback !=  null)BeforeCallback(MethodInfo.GetCurrentMethod(), Result);
            InStream Stream = new InStream();
            // The last of the four list-change replies is still just an ID and Result.
            Stream.WriteInt(METHOD.CallbackID_RemoveBlackResult);
            Stream.WriteInt(Result);
            return Stream.GetByteStream();
        }

        /// <summary>
        /// 通知
        /// </summary>
        /// <param name="Status"></param>
        /// <returns></returns>
        public static byte[] Notify(String Status)
        {
            if(BeforeCallback !=  null)BeforeCallback(MethodInfo.GetCurrentMethod(), Status);
            InStream Stream = new InStream();
            Stream.WriteInt(METHOD.CallbackID_Notify);
            // Notify carries a single string after the ID, with no result int before it.
            Stream.WriteString(Status);
            return Stream.GetByteStream();
        }

        /// <summary>
        /// 拒绝排名
        /// </summary>
        /// <param name="FBList"></param>
        /// <returns></returns>
        public static byte[] AllBlackList(FItems FBList)
        {
            if(BeforeCallback !=  null)BeforeCallback(MethodInfo.GetCurrentMethod(), FBList);
            InStream Stream = new InStream();
            Stream.WriteInt(METHOD.CallbackID_AllBlackList);
            // FItems is written without the paging ints, unlike FBListResult. A reader must not
            // expect a header here.
            FItems.Write(Stream , FBList);
            return Stream.GetByteStream();
        }

        /// <summary>
        /// 申请结盟回复
        /// </summary>
        /// <param name="Result"></param>
        /// <returns></returns>
        public static byte[] ApplyFriendResult(Int32 Result)
        {
            if(BeforeCallback !=  null)BeforeCallback(MethodInfo.GetCurrentMethod(), Result);
            InStream Stream = new InStream();
            // This is again only an ID and one Result int.
            Stream.WriteInt(METHOD.CallbackID_ApplyFriendResult);
            Stream.WriteInt(Result);
            return Stream.GetByteStream();
        }

        /// <summary>
        /// 查看联盟信息回复
        /// </summary>
        /// <param name="Guild"></param>
        /// <returns></returns>
        public static byte[] GetGuildResult(GuildDetail Guild)
        {
            if(BeforeCallback !=  null)BeforeCallback(MethodInfo.GetCurrentMethod(), Guild);
            InStream Stream = new InStream();
            Stream.WriteInt(METHOD.CallbackID_GetGuildResult);
            // GuildDetail.Write defines everything that follows the ID in this packet.
            GuildDetail.Write(Stream , Guild);
            return Stream.GetByteStream();
        }

        /// <summary>
        /// 抽奖结果回复
        /// </summary>
        /// <param name="Result"></param>
        /// <param name="Award"></param>
        /// <returns></returns>
        public static byte[] PlayResult(Int32 Result ,SlotResult Award)
        {
            if(BeforeCallback !=  null)BeforeCallback(MethodInfo.GetCurrentMethod(), Result, Award);
            InStream Stream = new InStream();
            Stream.WriteInt(METHOD.CallbackID_PlayResult);
            // Result is written ahead of the SlotResult payload.
            Stream.WriteInt(Result);
            // Award is serialized whatever Result holds, because no branch here drops it.
            SlotResult.Write(Stream , Award);
            return Stream.GetByteStream();
        }

        /// <summary>
        /// 能不能赠送请求回复
        /// </summary>
        /// <param name="Result"></param>
        /// <returns></returns>
        public static byte[] CanGiftResult(Int32 Result)
        {
            if(BeforeCallback !=  null)BeforeCallback(MethodInfo.GetCurrentMethod(), Result);
            InStream Stream = new InStream();
            // This is a plain two-int reply.
            Stream.WriteInt(METHOD.CallbackID_CanGiftResult);
            Stream.WriteInt(Result);
            return Stream.GetByteStream();
        }

        /// <summary>
        /// 点购物回复
        /// </summary>
        /// <param name="Result"></param>
        /// <returns></returns>
        public static byte[] BuyGoodsResult(Int32 Result)
        {
            if(BeforeCallback !=  null)BeforeCallback(MethodInfo.GetCurrentMethod(), Result);
            InStream Stream = new InStream();
            // Same two-int layout as CanGiftResult, with its own ID.
            Stream.WriteInt(METHOD.CallbackID_BuyGoodsResult);
            Stream.WriteInt(Result);
            return Stream.GetByteStream();
        }

        /// <summary>
        /// 世界频道回复
        /// </summary>
        /// <param name="Result"></param>
        /// <returns></returns>
        public static byte[] TalkIResult(Int32 Result ,String Name ,String Message)
        {
            if(BeforeCallback !=  null)BeforeCallback(MethodInfo.GetCurrentMethod(), Result, Name, Message);
            InStream Stream = new InStream();
            Stream.WriteInt(METHOD.CallbackID_TalkIResult);
            // The reply writes the Result int first, then Name and Message as strings, in that
            // order.
            Stream.WriteInt(Result);
            Stream.WriteString(Name);
            // Message is last, so it is the only field whose length does not shift any later
            // field.
            Stream.WriteString(Message);
            return Stream.GetByteStream();
        }

        /// <summary>
        /// 联盟频道回复
        /// </summary>
        /// <param name="Result"></param>
        /// <returns></returns>
        public static byte[] TalkIIResult(Int32 Result ,String Name ,String Message)
        {
            if(BeforeCallback !=  null)BeforeCallback(MethodInfo.GetCurrentMethod(), Result, Name, Message);
            InStream Stream = new InStream();
            // Byte for byte this is the same layout as TalkIResult. Only the callback ID separates
            // the two replies.
            Stream.WriteInt(METHOD.CallbackID_TalkIIResult);
            Stream.WriteInt(Result);
            Stream.WriteString(Name);
            Stream.WriteString(Message);
            return Stream.GetByteStream();
        }
    }
}
