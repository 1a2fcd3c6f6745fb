/*
 * A view for an enemy bullet. It registers itself on the model and moves with every Moved event,
 * drawn at fractional offsets so the image is centred on the bullet's position.
 */
using System;
using System.Windows.Controls;
using Loopy.Model;

namespace Loopy.Sprite.EnemyBullet
{
    public partial class KimchiBullet : UserControl
    {
        /// <summary>
        /// Non-integer offsets centre an odd-sized image.
        /// </summary>
        private const double drawPosY = -30;
        private const double drawPosX = -23.5;

        private Loopy.Model.EnemyBullet _model;

        public KimchiBullet(Loopy.Model.EnemyBullet model)
        {
            InitializeComponent();

            // セットするモデルに対してイベントリスナを登録
            _model = model;
            // From here on, each EnemyBullet.Update moves this view after the model's position
            // changes.
            _model.Moved += new EventHandler(_model_moved);
            _model.uielement = this;

            // Placed once now, before the model's first Update raises Moved.
            this.SetValue(Canvas.LeftProperty, model.position.X + drawPosX);
            this.SetValue(Canvas.TopProperty, model.position.Y + drawPosY);
        }

        // OBJECT_MODELからのmovedイベントハンドラ
        private void _model_moved(object sender, EventArgs args)
        {
            // The offsets are doubles, so a position such as 100 puts the left edge at 76.5.
            this.SetValue(Canvas.LeftProperty, ((Loopy.Model.Object)sender).position.X + drawPosX);
            this.SetValue(Canvas.TopProperty, ((Loopy.Model.Object)sender).position.Y + drawPosY);
        }
    }
}
