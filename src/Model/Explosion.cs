/*
 * An area shot with damage 5 that stays in place for 60 frames and then queues itself for removal.
 */
namespace Loopy.Model
{
    public class Explosion : Shot
    {
        public const int Damage = 5;
        private int substatus;

        public Explosion()
        {
            this.substatus = 0;
            this.width = 56;
            this.height = 56;
            this.indexX = -1 * (width / 2);
            this.indexY = -1 * (height / 2);
        }

        public override void Update()
        {
            this.substatus++;
            // An exact match on 60, so it is queued once, on the 60th Update.
            if (this.substatus == 60) { ObjData.Instance._explosionArray2remove.Add(this); }
            OnMoved(this);
        }
    }

}
