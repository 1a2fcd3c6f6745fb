/*
 * An enemy bullet that moves by a fixed vector each frame. It queues itself for removal once it is
 * more than 30 pixels outside the game area. It also carries a colour and a grazed flag for other
 * code to read.
 */
using System;
using Loopy.Data;
using System.Windows.Media;

namespace Loopy.Model
{
    public class EnemyBullet : Object
    {
        public enum Type
        {
            Komaru,
            Maru,
            Oomaru,
            Uroko,
        }

        public Type type { set; get; }

        /// <summary>
        /// Starts false on every new bullet.
        /// </summary>
        public bool IsGrazed;
        public Color color;

        public EnemyBullet()
        {
            // Opaque black by default. The Maru sprite reads this colour once when it is built.
            this.color = Color.FromArgb(255,0x00,0x00,0x00);
            this.IsGrazed = false;
        }

        public override void Update()
        {
            //移動
			position.X += vector.x;
			position.Y += vector.y;

            //画面外リムーブ処理
			if (position.X < -30 || position.X > Game.Instance.Width + 30) { ObjData.Instance._enemybulletArray2remove.Add(this); }
			// The horizontal and vertical limits are tested as two separate checks, with a
			// 30-pixel margin past each edge.
			if (position.Y < -30 || position.Y > Game.Instance.Height + 30) { ObjData.Instance._enemybulletArray2remove.Add(this); }

            OnMoved(this);
        }
    }
}
