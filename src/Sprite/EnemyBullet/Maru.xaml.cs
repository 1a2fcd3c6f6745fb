/*
 * A small round enemy-bullet view. It follows its model through Moved at a -2 offset and takes its
 * outline colour from the model's colour.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using Loopy.Model;

namespace Loopy.Sprite.EnemyBullet
{
    public partial class Maru : UserControl
    {
        private const double drawPosY = -2;
        private const double drawPosX = -2;

        private Loopy.Model.EnemyBullet _model;

        public Maru(Loopy.Model.EnemyBullet model)
        {
            InitializeComponent();

            // セットするモデルに対してイベントリスナを登録
            _model = model;
            // Subscribes before setting the colour and position, and each later move updates the
            // canvas position.
            _model.Moved += new EventHandler(_model_moved);
            _model.uielement = this;
            // The colour is read once here, so a colour set on the model after construction does
            // not show.
            Bullet.Stroke = new SolidColorBrush(_model.color);

            // Initial placement, made before the first Moved event.
            this.SetValue(Canvas.LeftProperty, model.position.X + drawPosX);
            this.SetValue(Canvas.TopProperty, model.position.Y + drawPosY);
        }

        // OBJECT_MODELからのmovedイベントハンドラ
        private void _model_moved(object sender, EventArgs args)
        {
            // The sender is the same model that was subscribed to in the constructor.
            this.SetValue(Canvas.LeftProperty, ((Loopy.Model.Object)sender).position.X + drawPosX);
            this.SetValue(Canvas.TopProperty, ((Loopy.Model.Object)sender).position.Y + drawPosY);
        }

    }
}
