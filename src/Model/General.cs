/*
 * An enemy with a centred 20 by 20 box and repair 3. It uses the base Enemy movement.
 */
namespace Loopy.Model
{
    public class General : Enemy
    {
        public General()
        {
            this.width = 20;
            this.height = 20;
            this.indexX = -1 * (width / 2);
            this.indexY = -1 * (height / 2);
            this.repair = 3;
        }
    }
}
