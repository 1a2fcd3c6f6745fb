/*
 * Soldier sprite that follows its model on each Moved event. It is drawn mirrored when the model's
 * side is RIGHT.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Loopy.Model;

namespace Loopy.Sprite
{
    public partial class Soldier : UserControl
    {
        private const double drawPosY = -42;
        private const double drawPosX = -28;
        private Loopy.Model.Soldier _model;

        public Soldier( Loopy.Model.Soldier model )
        {
            InitializeComponent();
            this._model = model;
            this._model.Moved += new EventHandler( _model_moved );
            // The Canvas position is not set here, so the sprite is first placed when the model
            // first raises Moved.
            this._model.uielement = this;
        }

        private void _model_moved( object sender, EventArgs args )
        {
            // A side of RIGHT flips the sprite horizontally. The flip is assigned again on every
            // move, and any other side never clears it.
            if ( _model.data.side == MotionData.Side.RIGHT ) {
                ScaleTransform scaleTransform = new ScaleTransform();
                scaleTransform.ScaleX = -1;
                this.RenderTransform = scaleTransform;
            }
            // The offsets set Left 28 left and Top 42 above the model position.
            this.SetValue( Canvas.LeftProperty, ( (Loopy.Model.Object)sender ).position.X + drawPosX );
            this.SetValue( Canvas.TopProperty, ( (Loopy.Model.Object)sender ).position.Y + drawPosY );
        }
    }
}
