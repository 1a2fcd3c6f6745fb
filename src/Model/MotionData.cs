namespace Loopy.Model
{
    public class MotionData
    {
        /// <summary>
        /// LEFT enters from the left and moves right; the sprites mirror RIGHT.
        /// </summary>
        public enum Side
        {
            LEFT,
            RIGHT
        }
    }
}
