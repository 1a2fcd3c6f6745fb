/*
 * Tests two Objects for overlap, either as circles by radius or as rectangles placed at position
 * plus the index offsets.
 */
using System;
using System.Windows;

namespace Loopy.Model
{
    public class Helper
    {
        public static bool IsHitCircles(Object a, Object b)
        {
            //l1-l0<+-(a.r + b.r)
            double r = a.radius + b.radius;
            double deltaX = a.position.X - b.position.X;
            double deltaY = a.position.Y - b.position.Y;
            // Squared distance against squared radius sum avoids a square root, and exactly
            // touching circles count as a hit.
            if (deltaX * deltaX + deltaY * deltaY <= r * r)
                return true;
            return false;
            

        }
        public static bool IsHitRect(Object a, Object b)
        { 
            double l0 = a.position.X + a.indexX;
            double r0 = a.position.X + a.indexX + a.width;
            double l1 = b.position.X + b.indexX;
            double r1 = b.position.X + b.indexX + b.width;
            double t0 = a.position.Y + a.indexY;
            double b0 = a.position.Y + a.indexY + a.height;
            double t1 = b.position.Y + b.indexY;
            double b1 = b.position.Y + b.indexY + b.height;
            //l1-l0 < +-(a.width / 2 + b.width / 2)
            //t1-t0 < +-(a.height / 2 + b.height / 2)
            if (l0 < r1 && r0 > l1 && t0 < b1 && b0 > t1)
                return true;
            return false;

        }
    }
}
