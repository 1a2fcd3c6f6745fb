/*
 * A view for a bomb model. It subscribes to the model's Moved event, registers itself as the
 * model's element, and keeps its canvas position at the model's position plus a fixed offset.
 */
using System;
using System.Windows.Controls;
using Loopy.Model;

namespace Loopy.Sprite
{
    public partial class Bomb : UserControl
    {
        /// <summary>
        /// Drawing offsets that put the image's centre on the model's position.
        /// </summary>
        private const int drawPosY = -28;
        private const int drawPosX = -30;

        private Loopy.Model.Bomb _model;

        public Bomb(Loopy.Model.Bomb model)
        {
            InitializeComponent();

            // セットするモデルに対してイベントリスナを登録
            _model = model;
            // Subscribes before the first Update, so every later move is followed.
            _model.Moved += new EventHandler(_model_moved);
            _model.uielement = this;

            // Placed once here, because Moved is first raised only on the model's next Update.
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
