using System;
namespace MiscServer
{
	/// <summary>
	/// 排名信息
	/// </summary>
	[Serializable()]
	public class HeroRankInfo
	{
        /// <summary>
        /// 排名
        /// </summary>
        private long Rank;
        /// <summary>
        /// 神仙
        /// </summary>
        private string ShowName;
        /// <summary>
        /// 君主
        /// </summary>
        private string EmperorName;
        /// <summary>
        /// 封号
        /// </summary>
        private string FavorName;
        /// <summary>
        /// 职业
        /// </summary>
        private int ProfessionType;
        /// <summary>
        /// 等级
        /// </summary>
        private int Level;
        /// <summary>
        /// 勇武
        /// </summary>
        private int Force;
        /// <summary>
        /// 道法
        /// </summary>
        private int Brains;
        /// <summary>
        /// 谋略
        /// </summary>
        private int Interior;
        /// <summary>
        /// 根骨
        /// </summary>
        private int GenGu;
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
        /// 神仙
        /// </summary>	
		[DataField("ShowName")]
        public string 神仙名
        {
            get{return ShowName;}
            set{ShowName = value;}
        }
        /// <summary>
        /// 君主
        /// </summary>
        [DataField("EmperorName")]
        public string 君主
        {
            get { return EmperorName; }
            set { EmperorName = value; }
        }
        /// <summary>
        /// 封号
        /// </summary>
        [DataField("FavorName")]
        public string 封号
        {
            // The substitution only happens on read, so the stored value stays empty.
            get {if(FavorName=="") return "无"; else return FavorName; }
            set{FavorName = value;}
        }
        /// <summary>
        /// 职业
        /// </summary>
        [DataField("ProfessionType")]
        public int 职业
        {
            get{return ProfessionType;}
            set{ProfessionType = value;}
        }
        /// <summary>
        /// 等级
        /// </summary>
        [DataField("Level")]
        public int 等级
        {
            get{return Level;}
            set{Level = value;}
        }
        /// <summary>
        /// 勇武
        /// </summary>
        [DataField("Force")]
        public int 勇武
        {
            get{return Force;}
            set{Force = value;}
        }
        /// <summary>
        /// 道法
        /// </summary>
        [DataField("Brains")]
        public int 道法
        {
            get{return Brains;}
            set{Brains = value;}
        }
        /// <summary>
        /// 谋略
        /// </summary>
        [DataField("Interior")]
        public int 谋略
        {
            get{return Interior;}
            set{Interior = value;}
        }
        /// <summary>
        /// 根骨
        /// </summary>
        [DataField("GenGu")]
        public int 根骨
        {
            get{return GenGu;}
            set{GenGu = value;}
        }
	}
}
