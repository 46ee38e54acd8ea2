/*
 * Describes one member's place in a guild by guild, user and level, along with contribution
 * totals, contribution history and member skills. The three DataField-tagged ints are the scalar
 * data. The contributor and list properties carry no tag and stay null until assigned.
 */
using System;
using System.Collections.Generic;

using ServerUtility;

namespace MiscServer
{
    [Serializable]
    public class Member
    {
        private int guildId;

        [DataField("guildId")]
        public int GuildId
        {
            get { return guildId; }
            set { guildId = value; }
        }

        private int userId;

        [DataField("userId")]
        public int UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        private int level;

        [DataField("level")]
        public int Level
        {
            get { return level; }
            set { level = value; }
        }

        /// <summary>
        /// A single GuildContributor holds the totals, while ContributorHistory holds the per-event
        /// rows.
        /// </summary>
        private GuildContributor contributor;
        public GuildContributor Contributor
        {
            get { return contributor; }
            set { contributor = value; }
        }
        private List<GuildContributorHistory> contributorHistory;
        public List<GuildContributorHistory> ContributorHistory
        {
            get { return contributorHistory; }
            set { contributorHistory = value; }
        }

        private List<MemberSkill> skills;
        public List<MemberSkill> Skills
        {
            get { return skills; }
            set { skills = value; }
        }
    }
}
