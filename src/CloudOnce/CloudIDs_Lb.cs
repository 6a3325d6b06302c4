// Auto-generated on 2018-04-18 18:48:50 UTC

namespace CloudOnce
{
    public static partial class CloudIDs
    {
        /// <summary>
        /// A nested static class in the same partial CloudIDs as AchievementIDs, reached as
        /// CloudIDs.LeaderboardIDs. It holds four read-only leaderboard ID strings with the same
        /// FLAG marker pattern, and every getter returns string.Empty, never null.
        /// </summary>
        public static class LeaderboardIDs
        {
            public static string HighestScores
            {
                /* ---FLAG---START---LeaderboardProperty--HighestScores--- */
                get { return string.Empty; }

                /* ---FLAG---END---LeaderboardProperty--HighestScores--- */
            }

            public static string HighestDestroys
            {
                /* ---FLAG---START---LeaderboardProperty--HighestDestroys--- */
                get { return string.Empty; }

                /* ---FLAG---END---LeaderboardProperty--HighestDestroys--- */
            }

            /// <summary>
            /// TimingHighestScores and SkeetHighestScores follow HighestScores and HighestDestroys;
            /// no other type in these files reads any of the four.
            /// </summary>
            public static string TimingHighestScores
            {
                /* ---FLAG---START---LeaderboardProperty--TimingHighestScores--- */
                get { return string.Empty; }

                /* ---FLAG---END---LeaderboardProperty--TimingHighestScores--- */
            }

            public static string SkeetHighestScores
            {
                /* ---FLAG---START---LeaderboardProperty--SkeetHighestScores--- */
                get { return string.Empty; }

                /* ---FLAG---END---LeaderboardProperty--SkeetHighestScores--- */
            }
        }
    }
}
