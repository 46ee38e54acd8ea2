using System;
namespace MiscServer
{
	/// <summary>
	/// Vip info
	/// </summary>
	public class VipEffectInfo
	{
        public int ID;
        public DateTime ExpireTime;
	}
	/// <summary>
	/// Vip info
	/// </summary>
	public class EmperorVipEffectInfo
	{
        public int UserID;
        /// <summary>
        /// The array is created with two slots, both null until they are filled, so readers must
        /// check each entry for null.
        /// </summary>
        public VipEffectInfo[] t_EffectGroup = new VipEffectInfo[2];
	}
}
