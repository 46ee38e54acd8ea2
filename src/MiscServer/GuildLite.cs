/*
 * Holds the core identity and standing of a guild and serves as Guild's base class; Guild's
 * relation lists store it directly. Each property wraps one private field. Reputation is the only
 * property without a DataField tag. Level is backed by the exp field under the DataField name exp,
 * so Level holds whatever value is stored as exp.
 */
using System;

namespace MiscServer
{
    [Serializable]
    public class GuildLite
    {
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
        /// <summary>
        /// Chairman and Creator are ints here, unlike GuildRank.Chairman, which is a string.
        /// </summary>
        private int chairman;
        [DataField("chairman")]
        public int Chairman
        {
            get { return chairman; }
            set { chairman = value; }
        }
        private int creator;
        [DataField("creator")]
        public int Creator
        {
            get { return creator; }
            set { creator = value; }
        }

        private int rank;
        [DataField("rank")]
        public int Rank
        {
            get { return rank; }
            set { rank = value; }
        }

        private long reputation;
        public long Reputation
        {
            get { return reputation; }
            set { reputation = value; }
        }

        private int exp;
        [DataField("exp")]
        public int Level
        {
            get { return exp; }
            set { exp = value; }
        }

        private int faction;
        [DataField("faction")]
        public int Faction
        {
            get { return faction; }
            set { faction = value; }
        }

        private int _iElohimID;
        [DataField("elohimID")]
        public int ElohimID
        {
            get { return _iElohimID; }
            set { _iElohimID = value; }
        }

        private long _iElohimFriendValue;
        [DataField("elohimFriendValue")]
        public long ElohimFriendValue
        {
            get { return _iElohimFriendValue; }
            set { _iElohimFriendValue = value; }
        }

        private int _iElohimLev;   
        [DataField("elohimLev")]
        public int ElohimLev
        {
            get { return _iElohimLev; }
            set { _iElohimLev = value; }
        }
    }
}
