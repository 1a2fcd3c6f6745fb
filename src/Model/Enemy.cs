/*
 * The base enemy holds appearance data, life, score and firing state, plus a default movement.
 * SetData copies life from the appearance data and works out the score, and it must be called
 * before Update, since Update reads data. The default Update moves sideways at the data's speed
 * and wraps between x = -20 and x = 680. Subclasses override Update to fire.
 */
using System;
using Loopy.Helper;
using Loopy.Data;

namespace Loopy.Model
{
	public class Enemy : Object
	{
        protected BulletShooter shooter;
        /// <summary>
        /// Frame counter within the current state, used by the subclasses.
        /// </summary>
        protected int subStatus = 0;
        protected int bulletnum = 0;
        public int repair;
        /// <summary>
        /// Null until SetData is called.
        /// </summary>
        public EnemyAppearanceData data = null;   //! 出現する敵のデータ
        /// <summary>
        /// Horizontal distance flown so far. Subclasses compare it with data.firepos to decide when
        /// to fire.
        /// </summary>
        public double totalMove;
		public enum Status 
		{
            Normal = 0,
            Shooting,
            AfterShooting,
        }
        protected Status status = Enemy.Status.Normal;
        public double angle = 0.0;
        public int life;
        public uint score;
      
        public void SetData(EnemyAppearanceData _data)
        {
            data = _data;
            this.life = data.life;
            // Score is life times 100 plus a bonus by type. For example, a General with life 3
            // gives 300 + 20000 = 20300, and a Worker with life 3 gives 300.
            this.score = (uint)(this.life * 100);
            switch (_data.type)
            {
                case EnemyType.Airplane:
                    this.score += 1000;
                    break;
                case EnemyType.Worker:
                    break;
                case EnemyType.Soldier:
                    this.score += 1000;
                    break;
                case EnemyType.General:
                    this.score += 20000;
                    break;
            }
        }

		public override void Update()
		{
            // LEFT moves right; RIGHT moves left at the same speed.
            this.vector.x = data.side == MotionData.Side.LEFT ? data.speed : -data.speed;
            this.position.X += vector.x;
            this.position.Y += vector.y;

            // The wrap uses fixed bounds, not the game width. Past -20 the enemy reappears at 680,
            // and past 680 it reappears at -20.
            if (position.X < -20) 
            { 
                position.X = 680; 
            }
            if (position.X > 680)
            {
                position.X = -20;
            }
            OnMoved(this);
		}

        public Enemy()
        {
        }
    }
}
