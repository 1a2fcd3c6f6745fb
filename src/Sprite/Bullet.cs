/*
 * A view for the player's bullet model. It tracks the model's position through the Moved event, at
 * a fixed 28-pixel offset on both axes. Bullet.Update removes this control from the canvas itself
 * when the shot leaves the game area.
 */
using System;
using System.Windows.Controls;
using Loopy.Model;

namespace Loopy.Sprite
{
    public partial class Bullet : UserControl
    {
        private const int drawPosY = -28;
        private const int drawPosX = -28;

        private Loopy.Model.Bullet _model;

        public Bullet(Loopy.Model.Bullet model)
        {
            InitializeComponent();

            // セットするモデルに対してイベントリスナを登録
            _model = model;
            // The handler below reads position from the sender rather than from _model.
            _model.Moved += new EventHandler(_model_moved);
            _model.uielement = this;

            // Initial placement, made before the model's first Update.
            this.SetValue(Canvas.LeftProperty, model.position.X + drawPosX);
            this.SetValue(Canvas.TopProperty, model.position.Y + drawPosY);
        }

        // OBJECT_MODELからのmovedイベントハンドラ
        private void _model_moved(object sender, EventArgs args)
        {
            this.SetValue(Canvas.LeftProperty, ((Loopy.Model.Object)sender).position.X + drawPosX);
            this.SetValue(Canvas.TopProperty, ((Loopy.Model.Object)sender).position.Y + drawPosY);
        }

    }
}
