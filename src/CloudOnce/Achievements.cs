// Auto-generated on 2018-04-18 18:48:50 UTC

using CloudOnce.Internal;

namespace CloudOnce
{
    /// <summary>
    /// Holds one static UnifiedAchievement per achievement, 28 in all, each built once during
    /// static initialization and exposed both through its own getter-only property and as an entry
    /// in the All array. Every constructor call passes the achievement's name twice as literal
    /// strings. Renaming or adding an achievement therefore means changing both literals, the
    /// field, the property and the All entry together.
    /// </summary>
    public static class Achievements
    {
        /* ---FLAG---START---AchievementPropertiesDeclaration--- */

        private static readonly UnifiedAchievement s_hit10Objects = new UnifiedAchievement("Hit10Objects",
            "Hit10Objects");

        /// <summary>
        /// Read-only access to s_hit10Objects, which All lists first, at index 0. There is no
        /// setter, and a readonly field can be assigned only by its initializer or a static
        /// constructor, so the property can never expose a replaced value.
        /// </summary>
        public static UnifiedAchievement Hit10Objects
        {
            get { return s_hit10Objects; }
        }

        /// <summary>
        /// Built with the literal ApprenticeShooter as both arguments, the pattern every field in
        /// this class follows. It sits at All[1].
        /// </summary>
        private static readonly UnifiedAchievement s_apprenticeShooter = new UnifiedAchievement("ApprenticeShooter",
            "ApprenticeShooter");

        public static UnifiedAchievement ApprenticeShooter
        {
            get { return s_apprenticeShooter; }
        }

        private static readonly UnifiedAchievement s_shooter = new UnifiedAchievement("Shooter",
            "Shooter");

        /// <summary>
        /// Shooter, MasterShooter and Terminator follow at All[2], All[3] and All[4], the same
        /// order in which their fields are declared.
        /// </summary>
        public static UnifiedAchievement Shooter
        {
            get { return s_shooter; }
        }

        private static readonly UnifiedAchievement s_masterShooter = new UnifiedAchievement("MasterShooter",
            "MasterShooter");

        public static UnifiedAchievement MasterShooter
        {
            get { return s_masterShooter; }
        }

        private static readonly UnifiedAchievement s_terminator = new UnifiedAchievement("Terminator",
            "Terminator");

        public static UnifiedAchievement Terminator
        {
            get { return s_terminator; }
        }

        /// <summary>
        /// Collector is declared before AmateurCollector, and All keeps that order: Collector at
        /// index 5, AmateurCollector at 6, ProfessionalCollector at 7 and AvidCollector at 8. A
        /// loop over All therefore does not visit the collector tiers from lowest to highest name.
        /// </summary>
        private static readonly UnifiedAchievement s_collector = new UnifiedAchievement("Collector",
            "Collector");

        public static UnifiedAchievement Collector
        {
            get { return s_collector; }
        }

        private static readonly UnifiedAchievement s_amateurCollector = new UnifiedAchievement("AmateurCollector",
            "AmateurCollector");

        public static UnifiedAchievement AmateurCollector
        {
            get { return s_amateurCollector; }
        }

        /// <summary>
        /// This initializer breaks the line after the opening parenthesis rather than after the
        /// first argument, but both string arguments are still ProfessionalCollector.
        /// </summary>
        private static readonly UnifiedAchievement s_professionalCollector = new UnifiedAchievement(
            "ProfessionalCollector", "ProfessionalCollector");

        public static UnifiedAchievement ProfessionalCollector
        {
            get { return s_professionalCollector; }
        }

        private static readonly UnifiedAchievement s_avidCollector = new UnifiedAchievement("AvidCollector",
            "AvidCollector");

        public static UnifiedAchievement AvidCollector
        {
            get { return s_avidCollector; }
        }

        /// <summary>
        /// CarCrusher, AreYouTooHeavy, BombManiac, MotorcycleKiller and GameFan take All[9] to
        /// All[13].
        /// </summary>
        private static readonly UnifiedAchievement s_carCrusher = new UnifiedAchievement("CarCrusher",
            "CarCrusher");

        public static UnifiedAchievement CarCrusher
        {
            get { return s_carCrusher; }
        }

        private static readonly UnifiedAchievement s_areYouTooHeavy = new UnifiedAchievement("AreYouTooHeavy",
            "AreYouTooHeavy");

        public static UnifiedAchievement AreYouTooHeavy
        {
            get { return s_areYouTooHeavy; }
        }

        private static readonly UnifiedAchievement s_bombManiac = new UnifiedAchievement("BombManiac",
            "BombManiac");

        public static UnifiedAchievement BombManiac
        {
            get { return s_bombManiac; }
        }

        private static readonly UnifiedAchievement s_motorcycleKiller = new UnifiedAchievement("MotorcycleKiller",
            "MotorcycleKiller");

        public static UnifiedAchievement MotorcycleKiller
        {
            get { return s_motorcycleKiller; }
        }

        private static readonly UnifiedAchievement s_gameFan = new UnifiedAchievement("GameFan",
            "GameFan");

        public static UnifiedAchievement GameFan
        {
            get { return s_gameFan; }
        }

        /// <summary>
        /// TreasureHunter is at All[14], so a loop over All reaches it after GameFan and before
        /// FirstAidMaster, at All[15].
        /// </summary>
        private static readonly UnifiedAchievement s_treasureHunter = new UnifiedAchievement("TreasureHunter",
            "TreasureHunter");

        public static UnifiedAchievement TreasureHunter
        {
            get { return s_treasureHunter; }
        }

        private static readonly UnifiedAchievement s_firstAidMaster = new UnifiedAchievement("FirstAidMaster",
            "FirstAidMaster");

        public static UnifiedAchievement FirstAidMaster
        {
            get { return s_firstAidMaster; }
        }

        /// <summary>
        /// StrongBody, SpitFire and UnlimitedBlood occupy All[16], All[17] and All[18].
        /// </summary>
        private static readonly UnifiedAchievement s_strongBody = new UnifiedAchievement("StrongBody",
            "StrongBody");

        public static UnifiedAchievement StrongBody
        {
            get { return s_strongBody; }
        }

        private static readonly UnifiedAchievement s_spitFire = new UnifiedAchievement("SpitFire",
            "SpitFire");

        public static UnifiedAchievement SpitFire
        {
            get { return s_spitFire; }
        }

        private static readonly UnifiedAchievement s_unlimitedBlood = new UnifiedAchievement("UnlimitedBlood",
            "UnlimitedBlood");

        public static UnifiedAchievement UnlimitedBlood
        {
            get { return s_unlimitedBlood; }
        }

        /// <summary>
        /// Arigato, at All[19], has a string property of the same name in CloudIDs.AchievementIDs.
        /// So does every achievement declared in this class; the two sets match one for one.
        /// </summary>
        private static readonly UnifiedAchievement s_arigato = new UnifiedAchievement("Arigato",
            "Arigato");

        public static UnifiedAchievement Arigato
        {
            get { return s_arigato; }
        }

        private static readonly UnifiedAchievement s_weaponExpert = new UnifiedAchievement("WeaponExpert",
            "WeaponExpert");

        public static UnifiedAchievement WeaponExpert
        {
            get { return s_weaponExpert; }
        }

        /// <summary>
        /// WeaponExpert is at All[20] and GoldenTyrant at All[21].
        /// </summary>
        private static readonly UnifiedAchievement s_goldenTyrant = new UnifiedAchievement("GoldenTyrant",
            "GoldenTyrant");

        public static UnifiedAchievement GoldenTyrant
        {
            get { return s_goldenTyrant; }
        }

        /// <summary>
        /// DontShoot, DoubleShoot and ShootSpree take All[22], All[23] and All[24]; PerfectRecorder
        /// follows at All[25].
        /// </summary>
        private static readonly UnifiedAchievement s_dontShoot = new UnifiedAchievement("DontShoot",
            "DontShoot");

        public static UnifiedAchievement DontShoot
        {
            get { return s_dontShoot; }
        }

        private static readonly UnifiedAchievement s_doubleShoot = new UnifiedAchievement("DoubleShoot",
            "DoubleShoot");

        public static UnifiedAchievement DoubleShoot
        {
            get { return s_doubleShoot; }
        }

        private static readonly UnifiedAchievement s_shootSpree = new UnifiedAchievement("ShootSpree",
            "ShootSpree");

        public static UnifiedAchievement ShootSpree
        {
            get { return s_shootSpree; }
        }

        private static readonly UnifiedAchievement s_perfectRecorder = new UnifiedAchievement("PerfectRecorder",
            "PerfectRecorder");

        public static UnifiedAchievement PerfectRecorder
        {
            get { return s_perfectRecorder; }
        }

        /// <summary>
        /// ShareUs at All[26] and RateUs at All[27] close the list, so All.Length is 28, equal to
        /// the number of fields and properties declared here.
        /// </summary>
        private static readonly UnifiedAchievement s_shareUs = new UnifiedAchievement("ShareUs",
            "ShareUs");

        public static UnifiedAchievement ShareUs
        {
            get { return s_shareUs; }
        }

        /// <summary>
        /// s_rateUs, like every field All lists, must stay above the All declaration. Static field
        /// initializers run in textual order, so an All array placed before these fields would
        /// capture them while they still hold their default values.
        /// </summary>
        private static readonly UnifiedAchievement s_rateUs = new UnifiedAchievement("RateUs",
            "RateUs");

        public static UnifiedAchievement RateUs
        {
            get { return s_rateUs; }
        }

        /* ---FLAG---END---AchievementPropertiesDeclaration--- */

        /// <summary>
        /// The list of UA objects for all Achievements
        /// </summary>
        public static readonly UnifiedAchievement[] All = new UnifiedAchievement[]
        {
            /* ---FLAG---START---AchievementsUAListing--- */
            s_hit10Objects, s_apprenticeShooter, s_shooter, s_masterShooter, s_terminator, s_collector,
            s_amateurCollector, s_professionalCollector, s_avidCollector, s_carCrusher, s_areYouTooHeavy,
            s_bombManiac, s_motorcycleKiller, s_gameFan, s_treasureHunter, s_firstAidMaster, s_strongBody,
            s_spitFire, s_unlimitedBlood, s_arigato, s_weaponExpert, s_goldenTyrant, s_dontShoot, s_doubleShoot,
            s_shootSpree, s_perfectRecorder, s_shareUs, s_rateUs

            /* ---FLAG---END---AchievementsUAListing--- */
        };
    }
}
