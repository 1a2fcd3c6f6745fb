/*
 * Worker sprite that tracks its model through the Moved event. It mirrors horizontally when the
 * model's side is RIGHT, and its offsets match the soldier's.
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
    public partial class Worker : UserControl
    {
        private const double drawPosY = -42;
        private const double drawPosX = -28;
        private Loopy.Model.Worker _model;

        public Worker( Loopy.Model.Worker model )
        {
            InitializeComponent();
            this._model = model;
            this._model.Moved += new EventHandler( _model_moved );
            // No initial Canvas position is set, so placement waits for the first Moved event.
            this._model.uielement = this;
        }

        private void _model_moved( object sender, EventArgs args )
        {
            // The ScaleX of -1 transform is created again on every move. Once applied, it stays
            // even if the side later changes.
            if ( _model.data.side == MotionData.Side.RIGHT ) {
                ScaleTransform scaleTransform = new ScaleTransform();
                scaleTransform.ScaleX = -1;
                this.RenderTransform = scaleTransform;
            }
            // Left is the model X minus 28, and Top is the model Y minus 42.
            this.SetValue( Canvas.LeftProperty, ( (Loopy.Model.Object)sender ).position.X + drawPosX );
            this.SetValue( Canvas.TopProperty, ( (Loopy.Model.Object)sender ).position.Y + drawPosY );
        }
    }
}
