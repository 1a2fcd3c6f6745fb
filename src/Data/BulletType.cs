namespace Loopy.Data
{
    /// <summary>
    /// A bullet pattern: bulletnum volleys, interval frames apart, of way bullets angle radians
    /// apart at speed pixels a frame. kind 0 aims every volley at the player; another kind turns
    /// each volley kind x angle further. looks 2 draws kimchi, any other looks a round bullet.
    /// </summary>
    public class BulletType
    {
        public int kind;
        public double angle;
        public int looks;
        public int orbit;
        public double speed;
        public int way;
        public int interval;
        public int bulletnum;

        /// <summary>
        /// The presets that EnemyAppearanceData.bullet names; entry 0 fires nothing.
        /// </summary>
        public static readonly BulletType[] BulletTypeData =
        {
            new BulletType(),
            new BulletType { kind = 0, angle = 0.3, looks = 1, speed = 3, way = 3, interval = 20, bulletnum = 3 },
            new BulletType { kind = 0, angle = 0, looks = 2, speed = 4, way = 1, interval = 10, bulletnum = 5 },
            new BulletType { kind = 1, angle = 0.4, looks = 1, speed = 2, way = 5, interval = 30, bulletnum = 4 },
        };
    }
}
