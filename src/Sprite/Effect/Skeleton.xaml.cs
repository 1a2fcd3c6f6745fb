/*
 * Skeleton effect sprite that stays where it was first placed and fades out as the effect model
 * advances.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Loopy.Model;

namespace Loopy.Sprite.Effect
{
    public partial class Skeleton : UserControl
    {
        private const double drawPosY = -28;
        private const double drawPosX = -42;
        private Loopy.Model.Effect _model;

        public Skeleton( Loopy.Model.Effect model )
        {
            InitializeComponent();
            this._model = model;
            this._model.Moved += new EventHandler( _model_moved );
            // It is placed only here, because the Moved handler never changes Left or Top.
            this._model.uielement = this;
            this.SetValue( Canvas.LeftProperty, model.position.X + drawPosX );
            this.SetValue( Canvas.TopProperty, model.position.Y + drawPosY );
        }

        private void _model_moved( object sender, EventArgs args )
        {
            // Opacity falls linearly from 1 at substatus 0 to 0 at SkeletonDel. With SkeletonDel
            // 10 and substatus 4 it is 0.6. The cast stops integer truncation.
            this.SetValue( UserControl.OpacityProperty, (double)( Loopy.Model.Effect.SkeletonDel - _model.substatus ) / Loopy.Model.Effect.SkeletonDel );
        }
    }
}
