/*
 * A stationary city that fires volleys on a cycle, and its pattern depends on the game level.
 * Update loops through three states. Nop counts frames, and after 300 frames it picks a bullet
 * pattern for the current level band. Gyuiin is a 70-frame lead-in that then creates a
 * BulletShooter. Shooting runs until the shooter reports it is done, and the cycle returns to Nop.
 * Below level 150 the counter is held at 0, so the city never fires.
 */
using System;
using System.Windows;
using Loopy.Helper;
using Loopy.Data;

namespace Loopy.Model
{
    public class City : Object
    {
        public enum Status
        {
            Nop = 0,
            Gyuiin,       //行員が出てくる
            Shooting,     //撃ちまくる
        }

        public Status status;
        public int Level;
        public int substatus;
        /// <summary>
        /// Stays null until the first Gyuiin phase ends, and it is replaced at the start of each
        /// volley.
        /// </summary>
        private BulletShooter shooter;
        /// <summary>
        /// A single instance that is changed in place. Bands that set only kind keep every other
        /// field left by an earlier band.
        /// </summary>
        private BulletType bullettype = new BulletType();

        public City()
        {
            this.Level = 0;
            this.status = Status.Nop;
            this.substatus = 0;
            this.width = 62;
            this.height = 101;
            // For a 62 by 101 box this gives -31 and -50.5. The values are doubles, so the odd
            // height is not rounded.
            this.indexX = -1 * (width / 2);
            this.indexY = -1 * (height / 2);
        }

        public override void Update()
        {
                switch (status )
                {
                    case Status.Shooting:
                        // When the volley ends, the counter starts again from 0 in Nop, which
                        // waits another 300 frames before the next volley.
                        if (shooter.Update() == true)
                        {
                            this.status = Status.Nop;
                            substatus = 0;
                        }
                        else
                        {
                            this.substatus++;
                        }
                        break;

                    case Status.Nop:
                        // Counts one frame here, so a band needs 301 Nop frames before its test
                        // passes.
                        this.substatus++;
                        int lv = Game.Instance.level;

                        // The last level must be tested before 600 or the 600 branch would catch it.
                        if (lv == Game.MaxLevel)
                        {
                            if (this.substatus > 300)
                            {
                                this.bullettype.kind = 5;
                                this.status = Status.Gyuiin;
                                this.substatus = 0;
                            }
                        }
                        else if (lv >= 600)
                        {
                            if (this.substatus > 300)
                            {
                                // Bands are tested from highest to lowest, so each level falls
                                // into exactly one branch. For example, level 550 matches the 500
                                // band and sets kind 1.
                                this.bullettype.kind = 2;
                                this.status = Status.Gyuiin;
                                this.substatus = 0;
                            }
                        }
                        else if (lv >= 500)
                        {
                            if (this.substatus > 300)
                            {
                                this.bullettype.kind = 1;
                                this.status = Status.Gyuiin;
                                this.substatus = 0;
                            }
                        }
                        else if (lv >= 400)
                        {
                            //4周目へ切り替え時の処理
                            if (this.substatus > 300)
                            {
                                this.status = Status.Gyuiin;
                                this.substatus = 0;
                                // This band replaces the pattern fields as a whole. Kind is not
                                // touched here, so it keeps its last value.
                                this.bullettype.angle = 0.5;
                                this.bullettype.looks = 2;
                                this.bullettype.orbit = 0;
                                this.bullettype.speed = 5;
                                this.bullettype.way = 3;
                                this.bullettype.interval = 10;
                                this.bullettype.bulletnum = 10;
                            }
                        }
                        else if (lv >= 300)
                        {
                            //3周目へ切り替え時の処理
                            if (this.substatus > 300)
                            {
                                this.bullettype.kind = 1;
                                this.status = Status.Gyuiin;
                                this.substatus = 0;
                            }
                        }
                        else if (lv >= 200)
                        {
                            //2週目へ
                            if (this.substatus > 300)
                            {
                                this.bullettype.kind = 4;
                                this.status = Status.Gyuiin;
                                this.substatus = 0;
                            }
                        }
                        else if (lv >= 150)
                        {
                            //1週目の終わり
                            if (this.substatus > 300)
                            {
                                this.status = Status.Gyuiin;
                                this.substatus = 0;
                                // This is the first band that can fire. It fills in the whole
                                // pattern, so later bands that set only kind build on these
                                // values.
                                this.bullettype.angle = 3;
                                this.bullettype.looks = 1;
                                this.bullettype.orbit = 0;
                                this.bullettype.speed = 4;
                                this.bullettype.way = 1;
                                this.bullettype.interval = 10;
                                this.bullettype.bulletnum = 10;
                            }
                        }


                        else
                        {
                            // Levels below 150 hold the counter at 0, so no volley ever starts
                            // there.
                            this.substatus = 0;
                        }

                        break;

                    case Status.Gyuiin:
                        // 行員が出てくるモーション
                        this.substatus++;
                        // An exact match on 70. The counter was reset to 0 when entering this
                        // state, so the shooter starts on the 70th frame.
                        if (this.substatus == 70)
                        {
                            this.status = Status.Shooting; //射撃モーションへ
                            this.substatus = 0;
                            // The shooter gets the city's current position and the shared pattern
                            // object.
                            shooter = new BulletShooter(position, bullettype);
                        }
                        break;
                }

                // Called every frame even though the city never moves, so any view listening to
                // Moved still updates.
                OnMoved(this);
            }
    }
}
