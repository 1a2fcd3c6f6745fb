/*
 * The base for player shots; it adds an isHit flag that starts false.
 */
using System;
using System.Windows;

namespace Loopy.Model
{
    public abstract class Shot : Object
    {
        public bool isHit;

        public Shot()
        {
            isHit = false;
        }
    }
}
