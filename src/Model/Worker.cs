/*
 * An enemy that walks sideways, stops to fire once and then walks on. Update follows the same
 * three states as the airplane. Unlike the airplane, it does not move while its shooter runs, does
 * not count subStatus up while shooting, and is never queued for removal here, so it leaves the
 * screen without being dropped.
 */
using System;
using System.Windows;
using Loopy.Data;

namespace Loopy.Model
{
    public class Worker : Enemy
    {
        public Worker()
        {
            width = 20;
            height = 20;
            indexX = -1 * (width / 2);
            indexY = -1 * (height / 2);
            repair = 20;
        }

        public override void Update()
        {
                // The sign of the speed is set again each frame from the entry side.
                this.vector.x = data.side == MotionData.Side.LEFT ? data.speed : -data.speed;

                //弾を撃てるときは撃つ
                if (status == Status.Normal && BulletType.BulletTypeData[data.bullet].bulletnum != 0 && totalMove >= data.firepos)
                {
                    // The condition is checked again each frame but only passes in Normal, so a
                    // worker fires at most one volley.
                    subStatus = 0;
                    bulletnum = 0;
                    status = Status.Shooting;
                    shooter = new BulletShooter(position, BulletType.BulletTypeData[data.bullet]);
                }

                //状態ごとにモーションをするよ
                if (status == Status.AfterShooting)
                {
                    position.X += vector.x;
                    position.Y += vector.y;
                }
                else if (status == Status.Shooting)
                {
                    // There is no position update in this branch, so the worker stands still until
                    // the volley is finished.
                    if (shooter.Update() == true)
                    {
                        status = Status.AfterShooting;
                        subStatus = 0;
                    }
                }
                else if (status == Status.Normal) //飛行時
                {
                    position.X += vector.x;
                    position.Y += vector.y;
                    // Only Normal frames add to the distance. For example, speed 2 and firepos 100
                    // start firing after 50 frames.
                    totalMove += Math.Abs(vector.x);
                }

                OnMoved(this);
        }
    }
}
