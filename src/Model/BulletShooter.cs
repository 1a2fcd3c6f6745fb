using System;
using System.Windows;
using Loopy.Data;

namespace Loopy.Model
{
    /// <summary>
    /// Fires a BulletType's volleys from a fixed origin: the first on the first Update, then one
    /// every interval frames, bulletnum in all.
    /// </summary>
    public class BulletShooter
    {
        private Point origin;
        private BulletType type;
        private int volleys = 0;
        private int wait = 0;

        public BulletShooter(Point origin, BulletType type)
        {
            this.origin = origin;
            this.type = type;
        }

        /// <summary>
        /// Called once a frame; true once the last volley has been fired.
        /// </summary>
        public bool Update()
        {
            if (this.volleys < this.type.bulletnum && --this.wait <= 0)
            {
                Fire();
                this.volleys++;
                this.wait = this.type.interval;
            }
            return this.volleys >= this.type.bulletnum;
        }

        /// <summary>
        /// way bullets, angle radians apart, centred on the direction to the player turned by
        /// kind x (volleys fired) x angle.
        /// </summary>
        private void Fire()
        {
            Point target = Game.Instance.player.position;
            double centre = Math.Atan2(target.Y - origin.Y, target.X - origin.X) + this.type.kind * this.volleys * this.type.angle;
            for (int i = 0; i < this.type.way; i++)
            {
                double radians = centre + (i - (this.type.way - 1) / 2.0) * this.type.angle;
                EnemyBullet bullet = new EnemyBullet();
                bullet.position = this.origin;
                bullet.vector.x = Math.Cos(radians) * this.type.speed;
                bullet.vector.y = Math.Sin(radians) * this.type.speed;
                UIElement view = this.type.looks == 2 ? (UIElement)new Sprite.EnemyBullet.KimchiBullet(bullet) : new Sprite.EnemyBullet.Maru(bullet);
                Game.Instance.GameObjectCanvas.Children.Add(view);
                ObjData.Instance._enemybulletArray.Add(bullet);
            }
        }
    }
}
