/*
 * Declares guild levels from chairman (0) down to member (4), the three diplomacy stances, and
 * Elohim values numbered from 1 rather than 0.
 */
namespace GuildProtocolServer
{
	public enum GuildLevel
	{
		GuildLevel_Chairman,
		GuildLevel_ViceChairman,
		GuildLevel_Official,
		GuildLevel_Leader,
		GuildLevel_Member
	}
	public enum GuildDiplomatismType
	{
		GuildDiplomatismType_Friend,
		GuildDiplomatismType_Neutral,
		GuildDiplomatismType_Enemy
	}
	public enum EnumElohim
	{
		TianZun = 1,
		XianWen,
		ZhuJiao,
		DaoRen
	}
}
