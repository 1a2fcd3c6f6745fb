/*
 * Draws a city model on a Canvas and keeps it in step with that model. The constructor subscribes
 * to the model's Moved event, stores itself as the model's uielement and places itself at once.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Loopy.Model;

namespace Loopy.Sprite
{
    public partial class City : UserControl
    {
        private const double drawPosY = -50;
        private const double drawPosX = -30;
        private Loopy.Model.City _model;

        public City( Loopy.Model.City model )
        {
            InitializeComponent();
            this._model = model;
            this._model.Moved += new EventHandler( _model_moved );
            this._model.uielement = this;
            // The offsets shift the image up and left of the model point: position (100, 200)
            // gives Left 70 and Top 150.
            this.SetValue( Canvas.LeftProperty, model.position.X + drawPosX );
            this.SetValue( Canvas.TopProperty, model.position.Y + drawPosY );
        }

        private void _model_moved( object sender, EventArgs args )
        {
            // The position is read from the sender, cast to the model base type, not from the
            // stored model.
            this.SetValue( Canvas.LeftProperty, ( (Loopy.Model.Object)sender ).position.X + drawPosX );
            this.SetValue( Canvas.TopProperty, ( (Loopy.Model.Object)sender ).position.Y + drawPosY );
        }
    }
}
