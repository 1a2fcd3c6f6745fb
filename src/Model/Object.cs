/*
 * The shared base for every game model. It holds position, velocity, size with a centring offset,
 * and the view element tied to the model. Subclasses move themselves in Update and then call
 * OnMoved, and views subscribed to Moved reposition themselves from the sender's position.
 */
using System;
using System.Windows;

namespace Loopy.Model
{
    public abstract class Object
    {
        public Point position;                   // 位置
        public Vector vector;                   // 速度ベクトル
        public Point lastposition;               // 一つ前の位置

        /// <summary>
        /// Sprites subscribe here in their constructors. OnMoved raises it with the model as the
        /// sender.
        /// </summary>
        public EventHandler Moved;                             //移動完了時に発生するイベント
        public UIElement uielement;                            //このモデルに関連付けされたView要素

        public double radius;
        public double width;
        public double height;
        /// <summary>
        /// Added to position to get the top-left corner. Subclasses set them to minus half the
        /// width and height.
        /// </summary>
        public double indexX;
        public double indexY;

		public abstract void Update();

        public Object()
        {
            vector = new Vector();
        }

        protected void OnMoved(Object sender)
        {
            // Skips raising the event when no view has subscribed, so models without sprites still
            // update.
            if (Moved != null)
            {
                Moved(sender, new EventArgs());
            }
        }

    }
}
