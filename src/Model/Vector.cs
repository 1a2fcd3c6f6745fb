/*
 * Mutable two-component velocity, used as per-update position deltas.
 */
namespace Loopy.Model
{
    public class Vector
    {
        public double x = 0.0;
        public double y = 0.0;
    }
}
