/*
 * A game object with an empty constructor and an empty per-frame Update.
 */
using System;
using Loopy.Helper;
using System.Windows;
using Loopy.Sprite.Effect;

namespace Loopy.Model
{
    public class Collision : Object
    {
        public Collision()
        {

        }

        public override void Update()
        {

        }
    }
}
