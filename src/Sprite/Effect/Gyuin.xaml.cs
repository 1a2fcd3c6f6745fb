/*
 * A view for the Gyuin effect, centred once at its model's position. It then fades out as the
 * model's substatus rises, recalculating its opacity on each Moved event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Loopy.Model;

namespace Loopy.Sprite.Effect
{
    public partial class Gyuin : UserControl
    {
        private const int drawPosY = -50;      //50out :: タテヨコセンタリング
        private const int drawPosX = -50;

        private Loopy.Model.Effect _model;

        public Gyuin(Loopy.Model.Effect model)
        {
            InitializeComponent();

            // セットするモデルに対してイベントリスナを登録
            _model = model;
            // The Effect model raises Moved every frame, which drives the fade below.
            _model.Moved += new EventHandler(_model_moved);
            _model.uielement = this;

            this.SetValue(Canvas.LeftProperty, model.position.X + drawPosX);
            this.SetValue(Canvas.TopProperty, model.position.Y + drawPosY);
        }

        /// <summary>
        /// Only opacity changes here, and the position stays where the constructor put it. Worked
        /// example: substatus 45 gives (60 - 45) / 60 = 0.25.
        /// </summary>
        private void _model_moved(object sender, EventArgs args)
        {
            // Fades from 1 to 0 over the effect's 60 frames.
            this.Opacity = (double)(Loopy.Model.Effect.GyuinDel - ((Loopy.Model.Effect)sender).substatus) / Loopy.Model.Effect.GyuinDel;
        }
    }
}
