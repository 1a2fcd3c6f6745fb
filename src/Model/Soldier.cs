/*
 * An enemy with a centred 20 by 20 box and repair 3, using the base movement.
 */
namespace Loopy.Model
{
    public class Soldier : Enemy
    {
        public Soldier()
        {
            this.width = 20;
            this.height = 20;
            this.indexX = -1 * (width / 2);
            this.indexY = -1 * (height / 2);
            this.repair = 3 ;
    }   
}
}
