using Loopy.Data;
using Loopy.Model;

namespace Loopy.Helper
{
    /// <summary>
    /// One enemy's entry: its kind, the side it enters from, its speed, its bullet type (an index
    /// into BulletType.BulletTypeData), how far it moves before it fires, and its life.
    /// </summary>
    public class EnemyAppearanceData
    {
        public EnemyType type;
        public MotionData.Side side;
        public double speed;
        public int bullet;
        public double firepos;
        public int life;

        public EnemyAppearanceData(EnemyType type, MotionData.Side side, double speed, int bullet, double firepos, int life)
        {
            this.type = type;
            this.side = side;
            this.speed = speed;
            this.bullet = bullet;
            this.firepos = firepos;
            this.life = life;
        }

        /// <summary>
        /// The entries the game sends in, one every 180 frames, over and over.
        /// </summary>
        public static readonly EnemyAppearanceData[] AppearanceData =
        {
            new EnemyAppearanceData(EnemyType.Worker, MotionData.Side.LEFT, 1, 1, 150, 10),
            new EnemyAppearanceData(EnemyType.Soldier, MotionData.Side.RIGHT, 1.5, 0, 0, 30),
            new EnemyAppearanceData(EnemyType.General, MotionData.Side.LEFT, 0.5, 3, 0, 50),
            new EnemyAppearanceData(EnemyType.Airplane, MotionData.Side.RIGHT, 3, 2, 200, 20),
            new EnemyAppearanceData(EnemyType.Worker, MotionData.Side.RIGHT, 1, 3, 250, 10),
            new EnemyAppearanceData(EnemyType.Airplane, MotionData.Side.LEFT, 4, 1, 100, 20),
            new EnemyAppearanceData(EnemyType.Soldier, MotionData.Side.LEFT, 1.5, 0, 0, 30),
            new EnemyAppearanceData(EnemyType.General, MotionData.Side.RIGHT, 0.5, 2, 0, 50),
        };
    }
}
