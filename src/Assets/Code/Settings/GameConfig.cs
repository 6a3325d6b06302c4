/*
 * Singleton holding the auto-aim flag at run time.
 */
namespace Assets.Code.Settings
{
    public class GameConfig
    {
        public static readonly GameConfig Instance = new GameConfig();

        public bool AutoAimAngle;
    }
}
