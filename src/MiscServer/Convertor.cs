/*
 * Copies server-side ranking records into the protocol types of GuildProtocolServer and
 * MiscProtocolServer, filling a target that the caller passes by ref. Long values are narrowed
 * with explicit int casts, and decimal reputations are sent on as ToString text. RankConvertor
 * also reads the shared Singleton<Misc>.Instance.emperorVipEffect table and the current clock to
 * derive a Vip code, so the same input can give a different Vip at a different time.
 */
using System;

using GuildProtocolServer;
using MiscProtocolServer;

namespace MiscServer
{
    public static class Convertor
    {
        /// <summary>
        /// Maps a GuildRank onto the guild protocol type. The target's Online field is taken from
        /// City, and Rank and MemberCount are cast from long to int.
        /// </summary>
        public static void GuildRankConvertor(GuildRank inG, ref GuildProtocolServer.Guild outG)
        {
            outG.Id = inG.Id;
            outG.Rank = (int)inG.Rank;
            outG.Name = inG.Name;
            outG.Chairman = inG.Chairman;
            outG.Faction = inG.Faction;
            outG.Reputation = inG.Reputation.ToString();
            outG.Member = (int)inG.MemberCount;
            outG.Online = (int)inG.City;
        }

        public static void RankConvertor(RankInfo inR, ref MiscProtocolServer.RankInfo outR)
        {
            outR.Rank = (int)inR.Rank;
            outR.UserID = inR.UserID;
            outR.Name = inR.Name;
            outR.Faction = inR.Faction;
            outR.Peerage = inR.Peerage;
            outR.PeerageID = inR.PeerageID;
            outR.Title = inR.Title;
            outR.Reputation = inR.Reputation.ToString();
            outR.Cities = (int)inR.Cities;
            outR.Population = (int)inR.Population;
            outR.Guild = inR.Guild;
            outR.GuildLevel = Convert.ToString(inR.GuildLevel);
            // A user with no entry in emperorVipEffect gets Vip 0. Otherwise slots 0 and 1 of
            // t_EffectGroup are read, so an entry needs at least two slots. Both slots holding a
            // nonzero, unexpired ID gives 3. Failing that, slot 0 holding ID 101 unexpired gives
            // 1, then slot 1 holding ID 102 unexpired gives 2, and anything else gives 0. Example:
            // slot 0 holds 101 unexpired and slot 1 holds ID 0, so the first test fails and Vip is
            // 1.
            if (Singleton<Misc>.Instance.emperorVipEffect.ContainsKey(inR.UserID))
            {
                EmperorVipEffectInfo emperorVipEffectInfo = (EmperorVipEffectInfo)Singleton<Misc>.Instance.emperorVipEffect[inR.UserID];

                if ((emperorVipEffectInfo.t_EffectGroup[0].ID != 0 && emperorVipEffectInfo.t_EffectGroup[0].ExpireTime > DateTime.Now) &&
                    (emperorVipEffectInfo.t_EffectGroup[1].ID != 0 && emperorVipEffectInfo.t_EffectGroup[1].ExpireTime > DateTime.Now))
                {
                    outR.Vip = 3;
                }
                else if (emperorVipEffectInfo.t_EffectGroup[0].ID == 101 && emperorVipEffectInfo.t_EffectGroup[0].ExpireTime > DateTime.Now)
                {
                    outR.Vip = 1;
                }
                else if (emperorVipEffectInfo.t_EffectGroup[1].ID == 102 && emperorVipEffectInfo.t_EffectGroup[1].ExpireTime > DateTime.Now)
                {
                    outR.Vip = 2;
                }
                else
                {
                    outR.Vip = 0;
                }
            }
            else
            {
                outR.Vip = 0;
            }
        }
        /// <summary>
        /// Reads the same GuildRank source as GuildRankConvertor, but for the misc protocol type.
        /// Here Exp is cast into Level and City keeps its own field.
        /// </summary>
        public static void GuildRankInfoConvertor(GuildRank inR, ref MiscProtocolServer.GuildRankInfo outG)
        {
            outG.Rank = (int)inR.Rank;
            outG.Id = inR.Id;
            outG.Name = inR.Name;
            outG.Faction = inR.Faction;
            outG.Chairman = inR.Chairman;
            outG.Reputation = inR.Reputation.ToString();
            outG.Member = (int)inR.MemberCount;
            outG.Level = (int)inR.Exp;
            outG.City = (int)inR.City;
        }
        /// <summary>
        /// Copies the HeroRankInfo fields across one for one, casting only the rank to int.
        /// </summary>
        public static void HeroRankConvertor(HeroRankInfo h, ref MiscProtocolServer.HeroRankInfo oh)
        {
            oh.Rank = (int)h.排名;
            oh.ShowName = h.神仙名;
            oh.EmperorName = h.君主;
            oh.FavorName = h.封号;
            oh.ProfessionType = h.职业;
            oh.Level = h.等级;
            oh.Force = h.勇武;
            oh.Brains = h.道法;
            oh.Interior = h.谋略;
            oh.GenGu = h.根骨;
        }
        public static void CityRankConvertor(CityRankInfo c, ref MiscProtocolServer.CityRankInfo oc)
        {
            oc.Rank = (int)c.排名;
            oc.Id = c.编号;
            oc.Name = c.城池名;
            oc.Level = c.等级;
            oc.Emperor = c.君主;
            oc.Guild = c.联盟;
            oc.Population = c.人口;
        }
    }
}
