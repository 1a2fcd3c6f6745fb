/*
 * Falling projectile that accelerates downward by one unit per update, up to a terminal speed of
 * ten.
 */
using System.Windows;

namespace Loopy.Model
{
    public class Bomb : Shot
    {
        public Bomb()
        {
            this.width = 56;
            this.height = 60;
            // The offsets centre the sprite on its position: 56 and 60 give -28 and -30.
            this.indexX = -1 * ( this.width / 2 );
            this.indexY = -1 * ( this.height / 2 );

            this.vector.y = 1;
        }

        public override void Update()
        {
            this.position.X += this.vector.x;
            this.position.Y += this.vector.y;
            // The speed grows 1, 2, 3 and stops at 10, giving a capped gravity arc.
            this.vector.y += 1;
            if ( this.vector.y > 10 ) this.vector.y = 10;
            OnMoved( this ); // 処理終わったら必ず呼んであげてね！
        }
    }
}
