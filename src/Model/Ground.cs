/*
 * Creates a static 80-tall strip as wide as the game that sits on the bottom edge and does nothing
 * on update.
 */
using System;

namespace Loopy.Model
{
    public class Ground : Object
    {
        public Ground()
        {
            width = Game.Instance.Width;
            height = 80;
            // Negative half-size offsets centre the strip on position, so it spans x 0 to Width.
            indexX = -1 * (width / 2);
            indexY = -1 * (height / 2);
            position.X = (width / 2);
            position.Y =  Game.Instance.Height - (height / 2);

        }
        public override void Update()
        {
            
        }
    }

}
