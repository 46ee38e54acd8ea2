using System;
namespace MiscServer
{
	/// <summary>
	/// 排名信息
	/// </summary>
	[Serializable()]
	public class RankInfo
	{
        /// <summary>
        /// 排名
        /// </summary>
        private long rank;
        /// <summary>
        /// 玩家ID
        /// </summary>
        private int userId;
        /// <summary>
        /// 玩家名称
        /// </summary>
        private string name;
        /// <summary>
        /// 玩家阵营
        /// </summary>
        private int faction;
        /// <summary>
        /// 爵位
        /// </summary>
        private string peerage;
        /// <summary>
        /// 爵位ID
        /// </summary>
        private int peerageId;
        /// <summary>
        /// 玩家称号
        /// </summary>
        private string title;
        /// <summary>
        /// 声望
        /// </summary>
        private long reputation;
        /// <summary>
        /// 城池数量
        /// </summary>
        private long cities;
        /// <summary>
        /// 人口
        /// </summary>
        private decimal population;
        /// <summary>
        /// 联盟
        /// </summary>
        private string guild;
        /// <summary>
        /// 联盟等级
        /// </summary>
        private int guildLevel;
        /// <summary>
        /// 排名
        /// </summary>
        [DataField("RowNum")]
        public long Rank 
        {
            get{return rank;}
            set{rank = value;}
        }
        /// <summary>
        /// 玩家ID
        /// </summary>	
		[DataField("UserID")]
        public int UserID
        {
            get{return userId;}
            set{userId = value;}
        }
        /// <summary>
        /// 玩家名称
        /// </summary>
        [DataField("Name")]
        public string Name
        {
            get{return name;}
            set{name = value;}
        }
        /// <summary>
        /// 玩家阵营
        /// </summary>
        [DataField("Faction")]
        public int Faction
        {
            get{return faction;}
            set{faction = value;}
        }
        /// <summary>
        /// 爵位
        /// </summary>
        [DataField("Rank")]
        public string Peerage
        {
            get{return peerage;}
            set{peerage = value;}
        }
        /// <summary>
        /// 爵位ID
        /// </summary>
        [DataField("RankID")]
        public int PeerageID
        {
            get{return peerageId;}
            set{peerageId = value;}
        }
        /// <summary>
        /// 玩家称号
        /// </summary>
        [DataField("Title")]
        public string Title
        {
            get{return title;}
            set{title = value;}
        }
        /// <summary>
        /// 声望
        /// </summary>
        [DataField("Reputation")]
        public long Reputation
        {
            get{return reputation;}
            set{reputation = value;}
        }
        /// <summary>
        /// 城池数量
        /// </summary>
        [DataField("Cities")]
         public long Cities
        {
            get{return cities;}
            set{cities = value;}
        }
        /// <summary>
        /// 人口
        /// </summary>
        [DataField("Population")]
        public decimal Population
        {
            get{return population;}
            set{population = value;}
        }
        /// <summary>
        /// 联盟
        /// </summary>
        [DataField("Guild")]
        public string Guild
        {
            get{return guild;}
            set{guild = value;}
        }
        /// <summary>
        /// 联盟等级
        /// </summary>
        [DataField("GuildLevel")]
        public int GuildLevel
        {
            get{return guildLevel;}
            set{guildLevel = value;}
        }
	}
}
