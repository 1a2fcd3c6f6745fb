using System;

namespace Loopy.Model
{
    /// <summary>
    /// The player. The game sets vector from the keys; radius is the hit circle.
    /// </summary>
    public class MapoTofu : Object
    {
        public bool IsWithShift;

        public MapoTofu()
        {
            this.radius = 3;
        }

        /// <summary>
        /// Moves at half speed while IsWithShift and stays on screen above the ground.
        /// </summary>
        public override void Update()
        {
            double rate = this.IsWithShift ? 0.5 : 1;
            Ground ground = Game.Instance.ground;
            this.position.X = Math.Min(Math.Max(this.position.X + this.vector.x * rate, 0), Game.Instance.Width);
            this.position.Y = Math.Min(Math.Max(this.position.Y + this.vector.y * rate, 0), ground.position.Y + ground.indexY);
            OnMoved(this);
        }
    }
}
