/*
 * A view for the player model. It follows the model's position through Moved. On every event it
 * also fades the Hantei element in while the model's IsWithShift is true and out when it is false,
 * five percent per event.
 */
using System;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Windows;
using Loopy.Model;

namespace Loopy.Sprite
{
    public partial class MapoTofu : UserControl
    {
        private const int drawPosY = -28;
        private const int drawPosX = -28;
        private Loopy.Model.MapoTofu _model;
        /// <summary>
        /// Kept as an integer from 0 to 100 and converted to an opacity only when it is applied.
        /// </summary>
        private int hanteiopacity = 0;

        public MapoTofu(Loopy.Model.MapoTofu model)
        {
            InitializeComponent();

            // セットするモデルに対してイベントリスナを登録
            _model = model;
            _model.Moved += new EventHandler(_model_moved);
            _model.uielement = this;

            this.SetValue(Canvas.LeftProperty, model.position.X + drawPosX);
            this.SetValue(Canvas.TopProperty, model.position.Y + drawPosY);
        }

        // OBJECT_MODELからのmovedイベントハンドラ
        private void _model_moved(object sender, EventArgs args)
        {
            // Each Moved event moves the value by 5 and clamps it, so a full fade in or out takes
            // 20 events. For example, 3 events with shift held take it from 0 to 15, which is
            // opacity 0.15.
            if (this._model.IsWithShift == true)
            {
                this.hanteiopacity += 5;
                if (this.hanteiopacity > 100) { this.hanteiopacity = 100; }
            }
            else
            {
                this.hanteiopacity -= 5;
                if (this.hanteiopacity < 0) { this.hanteiopacity = 0; }
            }

            // The 0 to 100 ramp is written into Opacity as 0 to 1.
            Hantei.SetValue(UIElement.OpacityProperty, this.hanteiopacity / 100d);
            // The position is updated after the opacity, and from the sender.
            this.SetValue(Canvas.LeftProperty, ((Loopy.Model.Object)sender).position.X + drawPosX);
            this.SetValue(Canvas.TopProperty, ((Loopy.Model.Object)sender).position.Y + drawPosY);
        }

    }
}
