using System;
namespace MiscServer
{
	/// <summary>
	/// 城池排名信息
	/// </summary>
	[Serializable()]
	public class CityRankInfo
	{
        /// <summary>
        /// 排名
        /// </summary>
        private long Rank;
        /// <summary>
        /// 城池编号
        /// </summary>
        private int CityID;
        /// <summary>
        /// 城池名
        /// </summary>
        private string CityName;
        /// <summary>
        /// 城池等级
        /// </summary>
        private int OfficialLevel;
        /// <summary>
        /// 君主名
        /// </summary>
        private string EmperorName;
        /// <summary>
        /// 联盟名
        /// </summary>
        private string name;
        /// <summary>
        /// 城池人口
        /// </summary>
        private int Population;
        /// <summary>
        /// 排名
        /// </summary>
        [DataField("Rank")]
        public long 排名
        {
            get{return Rank;}
            set{Rank = value;}
        }
        /// <summary>
        /// 编号
        /// </summary>	
		[DataField("CityID")]
        public int 编号
        {
            get{return CityID;}
            set{CityID = value;}
        }
        /// <summary>
        /// 城池名
        /// </summary>
        [DataField("CityName")]
        public string 城池名
        {
            get{return CityName;}
            set{CityName = value;}
        }
        /// <summary>
        /// 等级
        /// </summary>
        [DataField("OfficialLevel")]
        public int 等级
        {
            get{return OfficialLevel;}
            set{OfficialLevel = value;}
        }
        /// <summary>
        /// 君主
        /// </summary>
        [DataField("EmperorName")]
        public string 君主
        {
            get{return EmperorName;}
            set{EmperorName = value;}
        }
        /// <summary>
        /// 联盟
        /// </summary>
        [DataField("name")]
        public string 联盟
        {
            get{return name;}
            set{name = value;}
        }
        /// <summary>
        /// 人口
        /// </summary>
        [DataField("Population")]
        public int 人口
        {
            get{return Population;}
            set{Population = value;}
        }
	}
}
