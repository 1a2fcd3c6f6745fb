/*
 * A player shot that moves in a straight line set by an angle and a speed. It removes its own view
 * and queues itself for removal once it is more than 30 pixels outside the game area.
 */
using System;


namespace Loopy.Model
{
    public class Bullet : Shot
    {
        public const int Damage = 10;

        public double radians;
        public double speed;

        public Bullet()
        {
            this.width = 56;
            this.height = 28;
            this.indexX = -1 * (width / 2);
            this.indexY = -1 * (height / 2);
            // This starting vector is replaced on the first Update, which rebuilds it from radians
            // and speed.
            vector.y = 10;
            speed = 7;
        }

        public override void Update()
        {
            //移動
            vector.x = Math.Cos(radians) * speed;
            // Worked example: radians 0 and speed 7 give (7, 0), so the shot moves 7 pixels right
            // per frame. Radians of pi/2 give (0, 7), which is 7 pixels down.
            vector.y = Math.Sin(radians) * speed;
            position.X += vector.x;
            position.Y += vector.y;

            //画面外リムーブ処理
            if (position.X < -30 || position.X > Game.Instance.Width + 30)
            {
                // The view is taken off the canvas at once, while the model is only queued. The
                // model object itself is removed later.
                Game.Instance.GameObjectCanvas.Children.Remove(uielement);
                ObjData.Instance._bulletArray2remove.Add(this);
            }
            else if (position.Y < -30 || position.Y > Game.Instance.Height + 30)
            {
                Game.Instance.GameObjectCanvas.Children.Remove(uielement);
                ObjData.Instance._bulletArray2remove.Add(this);
            }
            OnMoved(this);
        }

    }
}
