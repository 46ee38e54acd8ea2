/*
 * Converts guild protocol data to and from a binary stream. The writer sends values field by field
 * into an InStream, and the reader takes them back in the same order from an OutStream. METHOD
 * holds integer identifier constants, plus helpers that map three enums to fixed wire integers.
 * Each struct has a static Write/Read pair for its fields. Each ArrayList subclass writes an int
 * count followed by its elements, using the element type's own Write/Read. No state is shared
 * between calls. Correctness depends on Write and Read visiting the same fields in the same order,
 * including nested lists.
 */
using System;
using VirtualWorld;


namespace GuildProtocolServer
{
    /// <summary>
    /// Holds compile-time int constants and the enum mapping helpers. Because the fields are const,
    /// C# copies their values into any assembly that references them when it is compiled, so
    /// changing a value here needs those users rebuilt too.
    /// </summary>
    public class METHOD
    {
        /// <summary>
        /// Each identifier has an explicit value, so the order of these declarations carries no
        /// meaning. Request, callback and return ids are mixed together, and only the prefix groups
        /// them.
        /// </summary>
        public const int RequestID_GetGuildReport = -1656304714;
        public const int CallbackID_GetGuildReportResult = 1522834622;
        public const int RequestID_GuildCreate = -1312305563;
        public const int RequestID_GetGuildHRLog = -597842549;
        public const int RequestID_ViewGuildReport = -1656145544;
        public const int CallbackID_GuildRevokeResult = 1491446031;
        public const int RequestID_GuildReject = 1461123383;
        public const int CallbackID_MakeGuildSkillResult = -1164806959;
        /// <summary>
        /// ReturnID_ constants form their own group of four, separate from the RequestID_ and
        /// CallbackID_ names around them.
        /// </summary>
        public const int ReturnID_AppException = 1926371055;
        public const int CallbackID_GuildRemoveRelationResult = -1184684121;
        public const int RequestID_GuildQuit = -943239626;
        public const int CallbackID_GuildApplyResult = 1853400285;
        public const int RequestID_ChangeGuildElohimReq = 327649140;
        public const int CallbackID_GetGuidElohimRsp = 192335943;
        public const int CallbackID_BuyElohimBuffFail = 757241838;
        public const int CallbackID_GuildMemberListRetrieve = 382158819;
        public const int ReturnID_SysException = -832147179;
        public const int RequestID_GuildLogView = 8932351;
        public const int RequestID_GuildRemoveRelation = 568046317;
        public const int CallbackID_ExElohimFriendValueFail = -1943220497;
        public const int CallbackID_GuildUserInviteListRetrieve = -258959931;
        public const int CallbackID_GetGuildExtraInfoResult = 126452571;
        public const int RequestID_SetGuildSkillPrice = 1922163903;
        public const int CallbackID_GuildProfitResult = -229669695;
        public const int RequestID_GetGuildExtraInfo = -2009125167;
        public const int RequestID_GetMemberSkill = 226863287;
        public const int RequestID_GuildGiveChairman = 799571576;
        public const int CallbackID_GuildGiveChairmanResult = 782995008;
        public const int RequestID_GetGuildIncomeManifest = -681438114;
        public const int CallbackID_SetGuildSkillPriceResult = 1086698459;
        public const int RequestID_GuildProfit = 785084579;
        public const int RequestID_GuildInviteAccept = -1276561503;
        public const int CallbackID_GuildLevelUpResult = 485603947;
        public const int RequestID_GetGuildPayoutManifest = 665416798;
        public const int RequestID_CancelAudit = 1905699888;
        public const int ReturnID_ReturnValue = -1050137448;
        public const int RequestID_ExEloHimFriendData = 526608702;
        public const int RequestID_GuildChangeLevel = 336605803;
        public const int CallbackID_ViewGuildReportResult = 1741759026;
        public const int RequestID_GetGuildUp = 380368570;
        public const int RequestID_GuildInviteReject = -564497109;
        public const int CallbackID_UpdateElohimFriendValue = 1994502711;
        public const int RequestID_GetGuilEloHimInfo = -937697056;
        public const int CallbackID_GetGuildUpResult = -1871043672;
        public const int CallbackID_GuildAcceptResult = -234205856;
        public const int RequestID_GetGuildSkill = -1742147628;
        public const int CallbackID_GuildFireResult = -183652290;
        public const int RequestID_GuildInvite = 1222584329;
        public const int ReturnID_InvalidParameter = -1310754785;
        public const int RequestID_GuildDiplomatismView = -650454670;
        public const int CallbackID_GetGuildManifestResult = -140228628;
        public const int RequestID_GuildModifyInfo = 1517577956;
        public const int CallbackID_GuildContributeResult = 743404172;
        public const int RequestID_GuildListView = 1777837242;
        public const int RequestID_GuildInviteListView = -2026259154;
        public const int CallbackID_GuildAuditListRetrieve = 1879217454;
        public const int CallbackID_GuildInfoRetrieve = -232523029;
        public const int RequestID_GuildView = -1212896253;
        public const int CallbackID_GetMemberSkillResult = 1734339433;
        public const int CallbackID_ChangeGuildElohimRsp = 578756064;
        public const int RequestID_GuildFire = -947422947;
        public const int RequestID_MakeGuildSkill = -2040249731;
        public const int RequestID_GuildMemberListView = -785882373;
        public const int CallbackID_GuildAddRelationResult = 1834292127;
        public const int RequestID_ShowOblationExInfo = -1865119142;
        public const int CallbackID_GuildForbidden = 68339286;
        public const int CallbackID_GuildInviteRejectResult = -167022478;
        public const int CallbackID_CancelAuditResult = 454601996;
        public const int RequestID_GuildContribute = -2134779509;
        public const int RequestID_GuildAccept = -1025115655;
        public const int ReturnID_UnkownMethod = 2008059688;
        public const int RequestID_BuyElohimBuffRq = 242006710;
        public const int RequestID_GuildAddRelation = 2000871044;
        public const int CallbackID_MyAuditResult = 79990276;
        public const int CallbackID_GuildDiplomatismRetrieve = -930603835;
        public const int CallbackID_GuildCreateResult = 1306901904;
        public const int CallbackID_GuildQuitResult = -743390840;
        public const int RequestID_GuildRevoke = -541180508;
        public const int RequestID_GuildEnter = -1513850602;
        public const int RequestID_GetGuildMemberContributeHistory = -479442112;
        public const int CallbackID_BuyElohimBuffSucc = -1187444243;
        public const int CallbackID_GuildInviteAcceptResult = -883596613;
        public const int CallbackID_GuildInviteResult = -958631621;
        public const int CallbackID_GuildLogRetrieve = -202214256;
        public const int RequestID_GuildApply = -30515279;
        public const int RequestID_MyAudit = -1820064352;
        public const int CallbackID_GetGuildSkillResult = 1244971601;
        public const int RequestID_GetGuildContributeHistory = 840847363;
        public const int CallbackID_ShowOblationExInfoRsp = -1596716947;
        public const int RequestID_GuildAuditListView = 1829817502;
        public const int RequestID_GetGuildContributes = -2100363097;
        public const int CallbackID_GuildRejectResult = 2020109427;
        public const int CallbackID_GuildModifyInfoResult = 236304118;
        public const int RequestID_GuildLevelUp = 599128342;
        public const int CallbackID_GuildInviteListRetrieve = 1001845008;
        public const int RequestID_GuildUserInviteListView = 259907508;
        public const int CallbackID_MyGuildResult = 268179916;
        public const int RequestID_MyGuild = 1236207643;
        public const int CallbackID_GuildChangeLevelResult = -1881187522;
        public const int CallbackID_GetGuildContributeHistoryResult = -341155093;
        public const int RequestID_ResearchGuildSkill = 432447091;
        public const int CallbackID_GuildListRetrieve = 1645999224;
        public const int CallbackID_ResearchGuildSkillResult = 1300974039;
        public const int CallbackID_GetGuildContributesResult = -817690277;

        #region enumeration serializer

        /// <summary>
        /// Writes exactly one int per call, a fixed code chosen per member rather than the enum's
        /// underlying number. Reordering the enum declaration therefore leaves the bytes unchanged.
        /// Any literal changed here must be changed in the matching Read case too, or the value
        /// reads back as another member or throws.
        /// </summary>
        public static void GuildDiplomatismType_Write(InStream ins, GuildDiplomatismType v)
        {
            switch (v) {
                case GuildDiplomatismType.GuildDiplomatismType_Friend:
                    ins.WriteInt(2046532533);
                    return ;
                
                case GuildDiplomatismType.GuildDiplomatismType_Neutral:
                    ins.WriteInt(604016920);
                    return ;
                
                case GuildDiplomatismType.GuildDiplomatismType_Enemy:
                    ins.WriteInt(-742371649);
                    return ;
                
            }
        }

        /// <summary>
        /// Consumes one int and matches it against the same three literals that Write uses. For
        /// example, reading 604016920 sets v to GuildDiplomatismType_Neutral.
        /// </summary>
        public static void GuildDiplomatismType_Read(OutStream os, out GuildDiplomatismType v)
        {
            switch (os.ReadInt()) {
                case 2046532533:
                    v = GuildDiplomatismType.GuildDiplomatismType_Friend;
                    return ;
                
                case 604016920:
                    v = GuildDiplomatismType.GuildDiplomatismType_Neutral;
                    return ;
                
                case -742371649:
                    v = GuildDiplomatismType.GuildDiplomatismType_Enemy;
                    return ;
                
            }
            // Reached only when the int matches no case. The int has already been consumed from
            // the stream, and v is never assigned. Throwing satisfies C#'s rule that an out
            // parameter must be set on every normal return.
            throw new Exception("unknown enumeration member!");
        }


        /// <summary>
        /// Uses the same scheme as the other enum helpers, with one fixed int for each of the four
        /// EnumElohim members. Each case returns right after its single WriteInt.
        /// </summary>
        public static void EnumElohim_Write(InStream ins, EnumElohim v)
        {
            switch (v) {
                    
                case EnumElohim.TianZun :
                    ins.WriteInt(-688937171);
                     return ;
                      
                case EnumElohim.XianWen :
                    ins.WriteInt(-689985380);
                     return ;

                case EnumElohim.ZhuJiao :
                    ins.WriteInt(1727511453);
                     return ;

                case EnumElohim.DaoRen :
                    ins.WriteInt(-950549948);
                     return ;
            }
        }

        /// <summary>
        /// Mirrors EnumElohim_Write. For example, reading 1727511453 yields EnumElohim.ZhuJiao. Any
        /// int outside the four codes falls through to the exception below.
        /// </summary>
        public static void EnumElohim_Read(OutStream os, out EnumElohim v)
        {
            switch (os.ReadInt()) {

                case -688937171: 
                    v = EnumElohim.TianZun;
                    return ;
                
                case -689985380: 
                    v = EnumElohim.XianWen;
                    return ;

                case 1727511453: 
                    v = EnumElohim.ZhuJiao;
                    return ;

                case -950549948: 
                    v = EnumElohim.DaoRen;
                    return ;
            }

            throw new Exception("unknown enumeration member!");
        }

        /// <summary>
        /// Maps the five guild ranks to wire codes. GuildMember.Write calls this for its Level
        /// field, so the code written here is what appears inside every serialized member.
        /// </summary>
        public static void GuildLevel_Write(InStream ins, GuildLevel v)
        {
            switch (v) {
                case GuildLevel.GuildLevel_Chairman:
                    ins.WriteInt(1931847960);
                    return ;
                
                case GuildLevel.GuildLevel_ViceChairman:
                    ins.WriteInt(1008318871);
                    return ;
                
                case GuildLevel.GuildLevel_Official:
                    ins.WriteInt(1285733972);
                    return ;
                
                case GuildLevel.GuildLevel_Leader:
                    ins.WriteInt(-1192340705);
                    return ;
                
                case GuildLevel.GuildLevel_Member:
                    ins.WriteInt(1673924289);
                    return ;
                
            }
        }

        /// <summary>
        /// GuildMember.Read calls this. An unrecognised code throws, which stops reading the
        /// current member and any GuildMemberList that contains it. For example, 1931847960 reads
        /// back as GuildLevel_Chairman.
        /// </summary>
        public static void GuildLevel_Read(OutStream os, out GuildLevel v)
        {
            switch (os.ReadInt()) {
                case 1931847960:
                    v = GuildLevel.GuildLevel_Chairman;
                    return ;
                
                case 1008318871:
                    v = GuildLevel.GuildLevel_ViceChairman;
                    return ;
                
                case 1285733972:
                    v = GuildLevel.GuildLevel_Official;
                    return ;
                
                case -1192340705:
                    v = GuildLevel.GuildLevel_Leader;
                    return ;
                
                case 1673924289:
                    v = GuildLevel.GuildLevel_Member;
                    return ;
                
            }
            throw new Exception("unknown enumeration member!");
        }

        #endregion

    }

    /// <summary>
    /// Untyped ArrayList of boxed bytes. On the wire it is an int count followed by one raw byte
    /// per element, with no per-byte framing.
    /// </summary>
    public class PtGuildReportBytes : System.Collections.ArrayList
    {
        public static void Write(InStream ins, PtGuildReportBytes v)
        {
            // v must not be null, since Count is read before anything else. The count is written
            // before the loop, so an exception inside the loop leaves a count already written
            // without all its bytes.
            ins.WriteInt(v.Count);
            // The foreach unboxes each element as byte. An element added as any other type, such
            // as a plain int from Add(5), throws InvalidCastException here.
            foreach (byte item in v)
            {
				ins.WriteByte(item);
			}
		}

        /// <summary>
        /// Reads the count, then exactly that many single bytes. A count of zero or below skips the
        /// loop and yields an empty list. For example, count 3 followed by bytes 1, 2, 3 gives a
        /// three-element list.
        /// </summary>
        public static void Read(OutStream os, out PtGuildReportBytes v)
        {
			var v_count = os.ReadInt();
			v = new PtGuildReportBytes();
			for(int i = 0; i<v_count; i++)
			{
            	byte item;
	            item = os.ReadByte();
				// Add boxes the byte, which is the element type Write's foreach expects to unbox.
				v.Add(item);
			}
        }
    }


    /// <summary>
    /// Eleven fields, ints and strings interleaved. The wire layout is exactly this field order,
    /// with no tags or lengths per field beyond what WriteString itself emits.
    /// </summary>
    public struct Guild
    {
        public int Id;
        public string Name;
        public string Chairman;
        public string Creator;
        public int Rank;
        public string Reputation;
        public int Member;
        public int Online;
        public string Brief;
        public string Bulletin;
        public int Faction; //城邦

        /// <summary>
        /// Inserting, removing or reordering a call here shifts every later field for the reader,
        /// so Read must be changed in step.
        /// </summary>
        public static void Write(InStream ins, Guild v)
        {
            ins.WriteInt(v.Id);
            ins.WriteString(v.Name);
            ins.WriteString(v.Chairman);
            ins.WriteString(v.Creator);
            ins.WriteInt(v.Rank);
            ins.WriteString(v.Reputation);
            ins.WriteInt(v.Member);
            ins.WriteInt(v.Online);
            ins.WriteString(v.Brief);
            ins.WriteString(v.Bulletin);
            ins.WriteInt(v.Faction);
        }

        /// <summary>
        /// Because v is an out struct, C# requires every field to be assigned before return. A
        /// field added to the struct but not read here stops the build.
        /// </summary>
        public static void Read(OutStream os, out Guild v)
        {
			v.Id = os.ReadInt();
			v.Name = os.ReadString();
			v.Chairman = os.ReadString();
			v.Creator = os.ReadString();
			v.Rank = os.ReadInt();
			v.Reputation = os.ReadString();
			v.Member = os.ReadInt();
			v.Online = os.ReadInt();
			v.Brief = os.ReadString();
			v.Bulletin = os.ReadString();
			v.Faction = os.ReadInt();
        }
    }

    /// <summary>
    /// Two strings, Event then Occur, with nothing else on the wire.
    /// </summary>
    public struct GuildLog
    {
        public string Event;
        public string Occur;

        public static void Write(InStream ins, GuildLog v)
        {
            ins.WriteString(v.Event);
            ins.WriteString(v.Occur);
        }

        public static void Read(OutStream os, out GuildLog v)
        {
			v.Event = os.ReadString();
			v.Occur = os.ReadString();
        }
    }

    /// <summary>
    /// Six scalar fields followed by a nested byte list. The list's count prefix comes right after
    /// Content, and its bytes end the record.
    /// </summary>
    public struct GuildReportDetail
    {
        public int Id;
        public string Title;
        public string Date;
        public string Start;
        public string Occur;
        public string Content;
        public PtGuildReportBytes BlobContent;

        public static void Write(InStream ins, GuildReportDetail v)
        {
            ins.WriteInt(v.Id);
            ins.WriteString(v.Title);
            ins.WriteString(v.Date);
            ins.WriteString(v.Start);
            ins.WriteString(v.Occur);
            ins.WriteString(v.Content);
            // BlobContent is a class reference, so in a default-initialised struct it is null, and
            // the Count access inside PtGuildReportBytes.Write then throws NullReferenceException.
            // Callers must set it, even to an empty list.
            PtGuildReportBytes.Write(ins, v.BlobContent);
        }

        public static void Read(OutStream os, out GuildReportDetail v)
        {
			v.Id = os.ReadInt();
			v.Title = os.ReadString();
			v.Date = os.ReadString();
			v.Start = os.ReadString();
			v.Occur = os.ReadString();
			v.Content = os.ReadString();
			// Passing the field as out assigns it directly. Because PtGuildReportBytes.Read always
			// constructs a new list, BlobContent is never null after a successful Read, even with
			// a zero count.
			PtGuildReportBytes.Read(os, out v.BlobContent);
        }
    }

	/// <summary>
	/// Seven ints, so the encoded size depends only on how WriteInt encodes an int, not on the
	/// values. EquipID leads, and the resource amounts follow in a fixed order.
	/// </summary>
	public struct ExInfo
	{
		public int EquipID;
		public int Gold;
		public int Money;
		public int Food;
		public int Wood;
		public int Stone;
		public int Metal;
		
		public static void Write(InStream ins, ExInfo v)
		{
			ins.WriteInt(v.EquipID);
			ins.WriteInt(v.Gold);
			ins.WriteInt(v.Money);
			ins.WriteInt(v.Food);
			ins.WriteInt(v.Wood);
			ins.WriteInt(v.Stone);
			ins.WriteInt(v.Metal);
		}

		public static void Read(OutStream os, out ExInfo v)
		{
			v.EquipID = os.ReadInt();
			v.Gold = os.ReadInt();
			v.Money = os.ReadInt();
			v.Food = os.ReadInt();
			v.Wood = os.ReadInt();
			v.Stone = os.ReadInt();
			v.Metal = os.ReadInt();
		}
	}

    /// <summary>
    /// Three ints in the order Level, Gold, Money.
    /// </summary>
    public struct GuildUp
    {
        public int Level;
        public int Gold;
        public int Money;

        public static void Write(InStream ins, GuildUp v)
        {
            ins.WriteInt(v.Level);
            ins.WriteInt(v.Gold);
            ins.WriteInt(v.Money);
        }

        public static void Read(OutStream os, out GuildUp v)
        {
			v.Level = os.ReadInt();
			v.Gold = os.ReadInt();
			v.Money = os.ReadInt();
        }
    }

    /// <summary>
    /// Layout is two strings, two ints, then a string. Unit and Amount are the only numeric fields.
    /// </summary>
    public struct GuildManifest
    {
        public string Name;
        public string Type;
        public int Unit;
        public int Amount;
        public string Time;

        public static void Write(InStream ins, GuildManifest v)
        {
            ins.WriteString(v.Name);
            ins.WriteString(v.Type);
            ins.WriteInt(v.Unit);
            ins.WriteInt(v.Amount);
            ins.WriteString(v.Time);
        }

        public static void Read(OutStream os, out GuildManifest v)
        {
			v.Name = os.ReadString();
			v.Type = os.ReadString();
			v.Unit = os.ReadInt();
			v.Amount = os.ReadInt();
			v.Time = os.ReadString();
        }
    }

    /// <summary>
    /// Eight fields, with the bool last via WriteBool. contributeCost travels as a string rather
    /// than a number, so any arithmetic on it needs parsing by the receiver.
    /// </summary>
    public struct buff {
        public int id;
        public string name;   //名字
        public int type; //buff种类
        public string desc;   //介绍
        public int reqFriendLev; //要求城邦等级
        public string contributeCost; //贡献度花费
        public int canLastTime; //持续时间
        public bool bCanGet;

        public static void Write(InStream ins, buff v) {
            ins.WriteInt(v.id);
            ins.WriteString(v.name);
            ins.WriteInt(v.type);
            ins.WriteString(v.desc);
            ins.WriteInt(v.reqFriendLev);
            ins.WriteString(v.contributeCost);
            ins.WriteInt(v.canLastTime);
            ins.WriteBool(v.bCanGet);
        }

        /// <summary>
        /// Reads in the same eight-field order as Write and assigns every field, as the out
        /// parameter requires.
        /// </summary>
        public static void Read(OutStream os, out buff v) {
            v.id = os.ReadInt();
            v.name = os.ReadString();
            v.type = os.ReadInt();
            v.desc = os.ReadString();
            v.reqFriendLev = os.ReadInt();
            v.contributeCost = os.ReadString();
            v.canLastTime = os.ReadInt();
            v.bCanGet = os.ReadBool();

        }

        

    }

    /// <summary>
    /// ArrayList of boxed Guild structs. For two guilds, Write emits the int 2, then the eleven
    /// fields of the first guild, then the eleven fields of the second.
    /// </summary>
    public class GuildList : System.Collections.ArrayList
    {
        public static void Write(InStream ins, GuildList v)
        {
            ins.WriteInt(v.Count);
            // The foreach casts each element to Guild. An element of any other type throws
            // InvalidCastException part-way through, after the count is already written.
            foreach (Guild item in v)
            {
				Guild.Write(ins, item);
			}
		}

        /// <summary>
        /// Always returns a new list. A zero or negative count produces an empty list without
        /// reading any guild.
        /// </summary>
        public static void Read(OutStream os, out GuildList v)
        {
			var v_count = os.ReadInt();
			v = new GuildList();
			for(int i = 0; i<v_count; i++)
			{
            	Guild item;
				Guild.Read(os, out item);
				// Adding a struct to an ArrayList stores a boxed copy. Later changes to the local
				// item do not affect the stored element.
				v.Add(item);
			}
        }
    }

    /// <summary>
    /// Same count-then-elements layout as GuildList, with GuildLog elements of two strings each.
    /// </summary>
    public class GuildLogList : System.Collections.ArrayList
    {
        public static void Write(InStream ins, GuildLogList v)
        {
            ins.WriteInt(v.Count);
            foreach (GuildLog item in v)
            {
				GuildLog.Write(ins, item);
			}
		}

        public static void Read(OutStream os, out GuildLogList v)
        {
			var v_count = os.ReadInt();
			v = new GuildLogList();
			for(int i = 0; i<v_count; i++)
			{
            	GuildLog item;
				GuildLog.Read(os, out item);
				v.Add(item);
			}
        }
    }

    /// <summary>
    /// Count-prefixed sequence of GuildUp records, three ints each. Elements must be boxed GuildUp
    /// or the foreach cast fails.
    /// </summary>
    public class GuildUpList : System.Collections.ArrayList
    {
        public static void Write(InStream ins, GuildUpList v)
        {
            ins.WriteInt(v.Count);
            foreach (GuildUp item in v)
            {
				GuildUp.Write(ins, item);
			}
		}

        public static void Read(OutStream os, out GuildUpList v)
        {
			var v_count = os.ReadInt();
			v = new GuildUpList();
			for(int i = 0; i<v_count; i++)
			{
            	GuildUp item;
				GuildUp.Read(os, out item);
				v.Add(item);
			}
        }
    }

    /// <summary>
    /// Count-prefixed GuildManifest records. Read builds a fresh list sized by the leading count.
    /// </summary>
    public class GuildManifestList : System.Collections.ArrayList
    {
        public static void Write(InStream ins, GuildManifestList v)
        {
            ins.WriteInt(v.Count);
            foreach (GuildManifest item in v)
            {
				GuildManifest.Write(ins, item);
			}
		}

        public static void Read(OutStream os, out GuildManifestList v)
        {
			var v_count = os.ReadInt();
			v = new GuildManifestList();
			for(int i = 0; i<v_count; i++)
			{
            	GuildManifest item;
				GuildManifest.Read(os, out item);
				v.Add(item);
			}
        }
    }

    /// <summary>
    /// Count-prefixed buff records. GuildElohim embeds this list as its last field, so its count
    /// and items appear inside that struct's encoding.
    /// </summary>
    public class buffLst : System.Collections.ArrayList
    {
        public static void Write(InStream ins, buffLst v) {
            ins.WriteInt(v.Count);
            foreach (buff item in v) {
                buff.Write(ins, item);
            }
        }
        public static void Read(OutStream os, out buffLst v) {
            var v_count = os.ReadInt();
            v = new buffLst();
            for (int i = 0; i < v_count; i++) {
                buff item;
                buff.Read(os, out item);
                v.Add(item);
            }
        }
    }

    /// <summary>
    /// An int Id followed by seven strings, ending with Date.
    /// </summary>
    public struct GuildReport
    {
        public int Id;
        public string Type;
        public string Title;
        public string Guild1;
        public string User1;
        public string Guild2;
        public string User2;
        public string Date;

        public static void Write(InStream ins, GuildReport v)
        {
            ins.WriteInt(v.Id);
            ins.WriteString(v.Type);
            ins.WriteString(v.Title);
            ins.WriteString(v.Guild1);
            ins.WriteString(v.User1);
            ins.WriteString(v.Guild2);
            ins.WriteString(v.User2);
            ins.WriteString(v.Date);
        }

        public static void Read(OutStream os, out GuildReport v)
        {
			v.Id = os.ReadInt();
			v.Type = os.ReadString();
			v.Title = os.ReadString();
			v.Guild1 = os.ReadString();
			v.User1 = os.ReadString();
			v.Guild2 = os.ReadString();
			v.User2 = os.ReadString();
			v.Date = os.ReadString();
        }
    }

    /// <summary>
    /// Cost and Gold are strings here while Money is an int, so the record alternates int, string,
    /// string, string, int.
    /// </summary>
    public struct GuildMemberContribute
    {
        public int Id;
        public string Name;
        public string Cost;
        public string Gold;
        public int Money;

        public static void Write(InStream ins, GuildMemberContribute v)
        {
            ins.WriteInt(v.Id);
            ins.WriteString(v.Name);
            ins.WriteString(v.Cost);
            ins.WriteString(v.Gold);
            ins.WriteInt(v.Money);
        }

        public static void Read(OutStream os, out GuildMemberContribute v)
        {
			v.Id = os.ReadInt();
			v.Name = os.ReadString();
			v.Cost = os.ReadString();
			v.Gold = os.ReadString();
			v.Money = os.ReadInt();
        }
    }

    /// <summary>
    /// Four strings, with no numeric fields. Cost is text on the wire.
    /// </summary>
    public struct GuildContributeHistory
    {
        public string Name;
        public string Type;
        public string Cost;
        public string Time;

        public static void Write(InStream ins, GuildContributeHistory v)
        {
            ins.WriteString(v.Name);
            ins.WriteString(v.Type);
            ins.WriteString(v.Cost);
            ins.WriteString(v.Time);
        }

        public static void Read(OutStream os, out GuildContributeHistory v)
        {
			v.Name = os.ReadString();
			v.Type = os.ReadString();
			v.Cost = os.ReadString();
			v.Time = os.ReadString();
        }
    }

    /// <summary>
    /// Two ints and a string, followed by a nested count-prefixed buffLst. buffInfo must be
    /// non-null when writing, because buffLst.Write reads its Count.
    /// </summary>
    public struct GuildElohim
    {
        public int id;
        public int friendLev;
        public string friendValue;
        public buffLst buffInfo;

        public static void Write(InStream ins, GuildElohim v) {
            ins.WriteInt(v.id);
            ins.WriteInt(v.friendLev);
            ins.WriteString(v.friendValue);
            buffLst.Write(ins, v.buffInfo);
        }

        public static void Read(OutStream os, out GuildElohim v) {
            v.id = os.ReadInt();
            v.friendLev = os.ReadInt();
            v.friendValue = os.ReadString();
            // The out field receives a new buffLst, so after Read buffInfo is non-null even when
            // the count is zero.
            buffLst.Read(os, out v.buffInfo);
        }
    }

    /// <summary>
    /// Count-prefixed GuildReport records, each an int followed by seven strings.
    /// </summary>
    public class GuildReportList : System.Collections.ArrayList
    {
        public static void Write(InStream ins, GuildReportList v)
        {
            ins.WriteInt(v.Count);
            foreach (GuildReport item in v)
            {
				GuildReport.Write(ins, item);
			}
		}

        public static void Read(OutStream os, out GuildReportList v)
        {
			var v_count = os.ReadInt();
			v = new GuildReportList();
			for(int i = 0; i<v_count; i++)
			{
            	GuildReport item;
				GuildReport.Read(os, out item);
				v.Add(item);
			}
        }
    }

    /// <summary>
    /// Count-prefixed GuildContributeHistory records, each four strings.
    /// </summary>
    public class GuildContributeHistoryList : System.Collections.ArrayList
    {
        public static void Write(InStream ins, GuildContributeHistoryList v)
        {
            ins.WriteInt(v.Count);
            foreach (GuildContributeHistory item in v)
            {
				GuildContributeHistory.Write(ins, item);
			}
		}

        public static void Read(OutStream os, out GuildContributeHistoryList v)
        {
			var v_count = os.ReadInt();
			v = new GuildContributeHistoryList();
			for(int i = 0; i<v_count; i++)
			{
            	GuildContributeHistory item;
				GuildContributeHistory.Read(os, out item);
				v.Add(item);
			}
        }
    }

	/// <summary>
	/// Gold is a string between the ints Level and Money, giving the order int, string, int, int.
	/// </summary>
	public struct GuildExtraInfo
	{
		public int Level;
		public string Gold;
		public int Money;
		public int Cities;

		public static void Write(InStream ins, GuildExtraInfo v)
		{
			ins.WriteInt(v.Level);
			ins.WriteString(v.Gold);
			ins.WriteInt(v.Money);
			ins.WriteInt(v.Cities);
		}

		public static void Read(OutStream os, out GuildExtraInfo v)
		{
			v.Level = os.ReadInt();
			v.Gold = os.ReadString();
			v.Money = os.ReadInt();
			v.Cities = os.ReadInt();
		}
	}
    /// <summary>
    /// Nests three levels deep: this struct, then GuildElohim, then buffLst, then each buff. The
    /// stream order is factionName, contributeValue, id, friendLev, friendValue, the buff count,
    /// then eight fields per buff.
    /// </summary>
    public struct GuildElohimBuffInfo {
        public int factionName;
        public string contributeValue;
        public GuildElohim elohimInfo;

        public static void Write(InStream ins, GuildElohimBuffInfo v) {
            ins.WriteInt(v.factionName);
            ins.WriteString(v.contributeValue);
            // elohimInfo is a struct so it is never null, but its buffInfo list inside must be set
            // before this call.
            GuildElohim.Write(ins, v.elohimInfo);
        }

        public static void Read(OutStream os, out GuildElohimBuffInfo v) {
            v.factionName = os.ReadInt();
            v.contributeValue = os.ReadString();
            GuildElohim.Read(os, out v.elohimInfo);
        }

    }

    /// <summary>
    /// Count-prefixed GuildMemberContribute records. Elements must be boxed GuildMemberContribute
    /// structs.
    /// </summary>
    public class GuildMemberContributeList : System.Collections.ArrayList
    {
        public static void Write(InStream ins, GuildMemberContributeList v)
        {
            ins.WriteInt(v.Count);
            foreach (GuildMemberContribute item in v)
            {
				GuildMemberContribute.Write(ins, item);
			}
		}

        public static void Read(OutStream os, out GuildMemberContributeList v)
        {
			var v_count = os.ReadInt();
			v = new GuildMemberContributeList();
			for(int i = 0; i<v_count; i++)
			{
            	GuildMemberContribute item;
				GuildMemberContribute.Read(os, out item);
				v.Add(item);
			}
        }
    }

    /// <summary>
    /// Same field-by-field layout as the other structs, except that Level is encoded through
    /// METHOD's mapping helper rather than as a raw int.
    /// </summary>
    public struct GuildMember
    {
        public int UserId;
        public string Name;
        public GuildLevel Level;
        public int Rank;
        public string Title;
        public string Reputation;
        public int Lands;
        public string RecordTime;

        public static void Write(InStream ins, GuildMember v)
        {
            ins.WriteInt(v.UserId);
            ins.WriteString(v.Name);
            // Writes the rank's fixed code, for example 1673924289 for GuildLevel_Member, not the
            // enum's numeric value.
            METHOD.GuildLevel_Write(ins, v.Level);
            ins.WriteInt(v.Rank);
            ins.WriteString(v.Title);
            ins.WriteString(v.Reputation);
            ins.WriteInt(v.Lands);
            ins.WriteString(v.RecordTime);
        }

        public static void Read(OutStream os, out GuildMember v)
        {
            v.UserId = os.ReadInt();
			v.Name = os.ReadString();
			// If the code read here matches no rank, GuildLevel_Read throws. The fields after
			// Level are then never read, and the stream is left just past the Level int.
			METHOD.GuildLevel_Read(os, out v.Level);
			v.Rank = os.ReadInt();
			v.Title = os.ReadString();
			v.Reputation = os.ReadString();
			v.Lands = os.ReadInt();
			v.RecordTime = os.ReadString();
        }
    }

	/// <summary>
	/// Six ints in the same order as ExInfo's resource fields, but without ExInfo's leading
	/// EquipID. Reading one type's bytes as the other shifts every field by one int.
	/// </summary>
	public struct OblationExResourceInfo
	{
		public int Gold;
		public int Money;
		public int Food;
		public int Wood;
		public int Stone;
		public int Metal;

		public static void Write(InStream ins, OblationExResourceInfo v)
		{
			ins.WriteInt(v.Gold);
			ins.WriteInt(v.Money);
			ins.WriteInt(v.Food);
			ins.WriteInt(v.Wood);
			ins.WriteInt(v.Stone);
			ins.WriteInt(v.Metal);
		}

		public static void Read(OutStream os, out OblationExResourceInfo v)
		{
			v.Gold = os.ReadInt();
			v.Money = os.ReadInt();
			v.Food = os.ReadInt();
			v.Wood = os.ReadInt();
			v.Stone = os.ReadInt();
			v.Metal = os.ReadInt();
		}
	}

    /// <summary>
    /// Count-prefixed GuildMember records. Reading fails as a whole if any member carries an
    /// unknown rank code.
    /// </summary>
    public class GuildMemberList : System.Collections.ArrayList
    {
        public static void Write(InStream ins, GuildMemberList v)
        {
            ins.WriteInt(v.Count);
            foreach (GuildMember item in v)
            {
				GuildMember.Write(ins, item);
			}
		}

        public static void Read(OutStream os, out GuildMemberList v)
        {
			var v_count = os.ReadInt();
			v = new GuildMemberList();
			for(int i = 0; i<v_count; i++)
			{
            	GuildMember item;
				GuildMember.Read(os, out item);
				v.Add(item);
			}
        }
    }

    /// <summary>
    /// Twelve fields. BasePrice sits between Price and Status, and Class is last.
    /// </summary>
    public struct GuildSkill
    {
        public int Id;
        public string Name;
        public int Level;
        public int Unit;
        public int Fee;
        public string Time;
        public int PriceUnit;
        public int Price;
		public int BasePrice;
        public string Status;
        public string Desc;
        public int Class;

        /// <summary>
        /// This write order is the wire layout. A field added anywhere but the end moves every
        /// following field for the reader.
        /// </summary>
        public static void Write(InStream ins, GuildSkill v)
        {
			ins.WriteInt(v.Id);
            ins.WriteString(v.Name);
            ins.WriteInt(v.Level);
            ins.WriteInt(v.Unit);
            ins.WriteInt(v.Fee);
            ins.WriteString(v.Time);
            ins.WriteInt(v.PriceUnit);
            ins.WriteInt(v.Price);
            ins.WriteInt(v.BasePrice);
            ins.WriteString(v.Status);
            ins.WriteString(v.Desc);
            ins.WriteInt(v.Class);
        }

        /// <summary>
        /// Reads the twelve fields in Write's order. The out parameter means a struct field left
        /// unread here fails compilation.
        /// </summary>
        public static void Read(OutStream os, out GuildSkill v)
        {
			v.Id = os.ReadInt();
			v.Name = os.ReadString();
			v.Level = os.ReadInt();
			v.Unit = os.ReadInt();
			v.Fee = os.ReadInt();
			v.Time = os.ReadString();
			v.PriceUnit = os.ReadInt();
			v.Price = os.ReadInt();
			v.BasePrice = os.ReadInt();
			v.Status = os.ReadString();
			v.Desc = os.ReadString();
			v.Class = os.ReadInt();
        }
    }

    /// <summary>
    /// Count-prefixed GuildSkill records. The foreach cast requires every element to be a boxed
    /// GuildSkill.
    /// </summary>
    public class GuildSkillList : System.Collections.ArrayList
    {
        public static void Write(InStream ins, GuildSkillList v)
        {
            ins.WriteInt(v.Count);
            foreach (GuildSkill item in v)
            {
				GuildSkill.Write(ins, item);
			}
		}

        /// <summary>
        /// A zero or negative count yields an empty list. Otherwise it reads exactly that many
        /// skills, each stored as a boxed copy.
        /// </summary>
        public static void Read(OutStream os, out GuildSkillList v)
        {
			var v_count = os.ReadInt();
			v = new GuildSkillList();
			for(int i = 0; i<v_count; i++)
			{
            	GuildSkill item;
				GuildSkill.Read(os, out item);
				v.Add(item);
			}
        }
    }
}
