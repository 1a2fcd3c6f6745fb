/*
 * Drives an enemy that flies sideways, fires once, keeps flying and is dropped once it leaves the
 * screen. Update runs three states in order: Normal, then Shooting, then AfterShooting. Normal
 * flies and adds up horizontal distance. Once that distance reaches data.firepos and the bullet
 * type has bullets, a BulletShooter is created. The aircraft keeps moving while the shooter runs.
 * When the shooter reports it is done, the aircraft flies on until it passes a 30-pixel margin and
 * is queued in the shared removal list.
 */
using System;
using System.Windows;
using Loopy.Helper;
using Loopy.Data;

namespace Loopy.Model
{
    public class Airplane : Enemy
    {
        public Airplane()
        {
            width = 50;
            height = 50;
            // Centres the 50 by 50 box on position: -25 on each axis.
            indexX = -1 * (width / 2);
            indexY = -1 * (height / 2);
        }

        public override void Update()
        {
            // The sign of the speed is set again every frame from the side it entered on.
            this.vector.x = data.side == MotionData.Side.LEFT ? data.speed : -data.speed;

            //弾を撃てるときは撃つ
            if ( this.status == Status.Normal && BulletType.BulletTypeData[data.bullet].bulletnum != 0 && this.totalMove >= data.firepos)
            {
                // Reached only from Normal, only when the bullet type has a nonzero bulletnum, and
                // only once totalMove has reached firepos. For example, speed 3 and firepos 90
                // trigger this on the 30th moving frame.
                this.subStatus = 0;
                this.bulletnum = 0;
                this.status = Status.Shooting;
                this.shooter = new BulletShooter(this.position, BulletType.BulletTypeData[data.bullet]);
            }

            //状態ごとにモーションをするよ
            if (this.status == Status.AfterShooting)
            {
                this.position.X += this.vector.x;
                this.position.Y += this.vector.y;
            }
            else if (this.status == Status.Shooting)
            {
                if (this.shooter.Update() == true)
                {
                    // The shooter's Update returns true when its volley is finished. The aircraft
                    // then stops checking the shooter.
                    this.status = Status.AfterShooting;
                    this.subStatus = 0;
                }
                this.subStatus++;
                this.position.X += this.vector.x;
                this.position.Y += this.vector.y;
            }
            
            else if (this.status == Status.Normal) //飛行時
            {
                this.position.X += vector.x;
                this.position.Y += vector.y;
                // Only horizontal distance counts, and only in Normal, so firepos is measured in
                // horizontal pixels flown before firing.
                this.totalMove += Math.Abs( vector.x );
            }


            if (this.position.X < -30) 
            {
                // Unlike the base Enemy, which wraps around, this aircraft is removed 30 pixels
                // past either edge.
                ObjData.Instance._enemyArray2remove.Add(this);
            }
            else if (this.position.X > Game.Instance.Width + 30)
            {
                ObjData.Instance._enemyArray2remove.Add(this);
            }
            this.OnMoved(this);
        }
    }
}
