// Auto-generated on 2018-04-18 18:48:50 UTC

namespace CloudOnce
{
    public static partial class CloudIDs
    {
        /// <summary>
        /// A nested static class inside the partial CloudIDs, reached as CloudIDs.AchievementIDs;
        /// the partial declarations of CloudIDs in separate files compile into a single class. It
        /// declares 28 read-only string properties whose names and order match the 28 properties of
        /// Achievements one for one. The getters compute nothing and keep no state: each returns
        /// string.Empty on every call, never null.
        /// </summary>
        public static class AchievementIDs
        {
            /// <summary>
            /// Shares its name with Achievements.Hit10Objects, but the UnifiedAchievement built
            /// there gets literal strings, not this property, so changing this getter leaves that
            /// constructor call as it is.
            /// </summary>
            public static string Hit10Objects
            {
                /* ---FLAG---START---AchievementProperty--Hit10Objects--- */
                get { return string.Empty; }

                /* ---FLAG---END---AchievementProperty--Hit10Objects--- */
            }

            /// <summary>
            /// Each getter sits between a FLAG START and FLAG END marker pair whose text carries
            /// the enclosing property's name, ApprenticeShooter here. Keep the pair and the
            /// property name matched when editing.
            /// </summary>
            public static string ApprenticeShooter
            {
                /* ---FLAG---START---AchievementProperty--ApprenticeShooter--- */
                get { return string.Empty; }

                /* ---FLAG---END---AchievementProperty--ApprenticeShooter--- */
            }

            /// <summary>
            /// Shooter and MasterShooter follow in the same order as in Achievements and in
            /// Achievements.All.
            /// </summary>
            public static string Shooter
            {
                /* ---FLAG---START---AchievementProperty--Shooter--- */
                get { return string.Empty; }

                /* ---FLAG---END---AchievementProperty--Shooter--- */
            }

            public static string MasterShooter
            {
                /* ---FLAG---START---AchievementProperty--MasterShooter--- */
                get { return string.Empty; }

                /* ---FLAG---END---AchievementProperty--MasterShooter--- */
            }

            /// <summary>
            /// These are properties rather than const fields, so callers read the value through the
            /// getter at run time. A changed return value reaches them without being baked into
            /// their compiled code, as a const would be.
            /// </summary>
            public static string Terminator
            {
                /* ---FLAG---START---AchievementProperty--Terminator--- */
                get { return string.Empty; }

                /* ---FLAG---END---AchievementProperty--Terminator--- */
            }

            /// <summary>
            /// Collector precedes AmateurCollector, ProfessionalCollector and AvidCollector,
            /// mirroring the declaration order in Achievements.
            /// </summary>
            public static string Collector
            {
                /* ---FLAG---START---AchievementProperty--Collector--- */
                get { return string.Empty; }

                /* ---FLAG---END---AchievementProperty--Collector--- */
            }

            public static string AmateurCollector
            {
                /* ---FLAG---START---AchievementProperty--AmateurCollector--- */
                get { return string.Empty; }

                /* ---FLAG---END---AchievementProperty--AmateurCollector--- */
            }

            public static string ProfessionalCollector
            {
                /* ---FLAG---START---AchievementProperty--ProfessionalCollector--- */
                get { return string.Empty; }

                /* ---FLAG---END---AchievementProperty--ProfessionalCollector--- */
            }

            public static string AvidCollector
            {
                /* ---FLAG---START---AchievementProperty--AvidCollector--- */
                get { return string.Empty; }

                /* ---FLAG---END---AchievementProperty--AvidCollector--- */
            }

            /// <summary>
            /// CarCrusher through GameFan keep the same sequence as All[9] to All[13] in
            /// Achievements.
            /// </summary>
            public static string CarCrusher
            {
                /* ---FLAG---START---AchievementProperty--CarCrusher--- */
                get { return string.Empty; }

                /* ---FLAG---END---AchievementProperty--CarCrusher--- */
            }

            public static string AreYouTooHeavy
            {
                /* ---FLAG---START---AchievementProperty--AreYouTooHeavy--- */
                get { return string.Empty; }

                /* ---FLAG---END---AchievementProperty--AreYouTooHeavy--- */
            }

            public static string BombManiac
            {
                /* ---FLAG---START---AchievementProperty--BombManiac--- */
                get { return string.Empty; }

                /* ---FLAG---END---AchievementProperty--BombManiac--- */
            }

            public static string MotorcycleKiller
            {
                /* ---FLAG---START---AchievementProperty--MotorcycleKiller--- */
                get { return string.Empty; }

                /* ---FLAG---END---AchievementProperty--MotorcycleKiller--- */
            }

            public static string GameFan
            {
                /* ---FLAG---START---AchievementProperty--GameFan--- */
                get { return string.Empty; }

                /* ---FLAG---END---AchievementProperty--GameFan--- */
            }

            /// <summary>
            /// TreasureHunter, FirstAidMaster and StrongBody continue the same one-for-one mapping
            /// with Achievements.
            /// </summary>
            public static string TreasureHunter
            {
                /* ---FLAG---START---AchievementProperty--TreasureHunter--- */
                get { return string.Empty; }

                /* ---FLAG---END---AchievementProperty--TreasureHunter--- */
            }

            public static string FirstAidMaster
            {
                /* ---FLAG---START---AchievementProperty--FirstAidMaster--- */
                get { return string.Empty; }

                /* ---FLAG---END---AchievementProperty--FirstAidMaster--- */
            }

            public static string StrongBody
            {
                /* ---FLAG---START---AchievementProperty--StrongBody--- */
                get { return string.Empty; }

                /* ---FLAG---END---AchievementProperty--StrongBody--- */
            }

            public static string SpitFire
            {
                /* ---FLAG---START---AchievementProperty--SpitFire--- */
                get { return string.Empty; }

                /* ---FLAG---END---AchievementProperty--SpitFire--- */
            }

            public static string UnlimitedBlood
            {
                /* ---FLAG---START---AchievementProperty--UnlimitedBlood--- */
                get { return string.Empty; }

                /* ---FLAG---END---AchievementProperty--UnlimitedBlood--- */
            }

            /// <summary>
            /// Arigato matches Achievements.Arigato by name only; nothing in these getters refers
            /// to that object or to All.
            /// </summary>
            public static string Arigato
            {
                /* ---FLAG---START---AchievementProperty--Arigato--- */
                get { return string.Empty; }

                /* ---FLAG---END---AchievementProperty--Arigato--- */
            }

            public static string WeaponExpert
            {
                /* ---FLAG---START---AchievementProperty--WeaponExpert--- */
                get { return string.Empty; }

                /* ---FLAG---END---AchievementProperty--WeaponExpert--- */
            }

            public static string GoldenTyrant
            {
                /* ---FLAG---START---AchievementProperty--GoldenTyrant--- */
                get { return string.Empty; }

                /* ---FLAG---END---AchievementProperty--GoldenTyrant--- */
            }

            /// <summary>
            /// DontShoot, DoubleShoot and ShootSpree line up with All[22] to All[24].
            /// </summary>
            public static string DontShoot
            {
                /* ---FLAG---START---AchievementProperty--DontShoot--- */
                get { return string.Empty; }

                /* ---FLAG---END---AchievementProperty--DontShoot--- */
            }

            public static string DoubleShoot
            {
                /* ---FLAG---START---AchievementProperty--DoubleShoot--- */
                get { return string.Empty; }

                /* ---FLAG---END---AchievementProperty--DoubleShoot--- */
            }

            public static string ShootSpree
            {
                /* ---FLAG---START---AchievementProperty--ShootSpree--- */
                get { return string.Empty; }

                /* ---FLAG---END---AchievementProperty--ShootSpree--- */
            }

            public static string PerfectRecorder
            {
                /* ---FLAG---START---AchievementProperty--PerfectRecorder--- */
                get { return string.Empty; }

                /* ---FLAG---END---AchievementProperty--PerfectRecorder--- */
            }

            public static string ShareUs
            {
                /* ---FLAG---START---AchievementProperty--ShareUs--- */
                get { return string.Empty; }

                /* ---FLAG---END---AchievementProperty--ShareUs--- */
            }

            /// <summary>
            /// RateUs is the last of the 28 and matches All[27]. An achievement added to
            /// Achievements would need a property here too for the two sets to keep matching.
            /// </summary>
            public static string RateUs
            {
                /* ---FLAG---START---AchievementProperty--RateUs--- */
                get { return string.Empty; }

                /* ---FLAG---END---AchievementProperty--RateUs--- */
            }
        }
    }
}
