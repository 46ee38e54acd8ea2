/*
 * Holds one row of a guild ranking and is the source type for Convertor.GuildRankConvertor and
 * GuildRankInfoConvertor. Unlike GuildLite, Chairman is a string and Reputation a decimal. Rank,
 * MemberCount, Exp and City are longs, which the converters narrow to int.
 */
using System;

namespace MiscServer
{
    [Serializable]
    public class GuildRank
    {
        private long rank;
        [DataField("rank")]
        public long Rank
        {
            get { return rank; }
            set { rank = value; }
        }

        private int id;
        [DataField("id")]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        private string name;
        [DataField("name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private int faction;
        [DataField("faction")]
        public int Faction
        {
            get { return faction; }
            set { faction = value; }
        }

        private string chairman;
        [DataField("chairman")]
        public string Chairman
        {
            get { return chairman; }
            set { chairman = value; }
        }

        /// <summary>
        /// A decimal that the converters pass on only as its ToString text.
        /// </summary>
        private decimal reputation;
        [DataField("reputation")]
        public decimal Reputation
        {
            get { return reputation; }
            set { reputation = value; }
        }

        private long memberCount;
        [DataField("memberCount")]
        public long MemberCount
        {
            get { return memberCount; }
            set { memberCount = value; }
        }

        private long exp;
        [DataField("exp")]
        public long Exp
        {
            get { return exp; }
            set { exp = value; }
        }

        private long city;
        [DataField("city")]
        public long City
        {
            get { return city; }
            set { city = value; }
        }
    }
}
