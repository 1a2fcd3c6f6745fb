/*
 * A view that follows any model through Moved at a fixed -5 offset. It sets no starting position,
 * so it stays at the canvas default until the model's first Update raises Moved.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Loopy.Model;

namespace Loopy.Sprite
{
    public partial class Cloud : UserControl
    {
        private const int drawPosY = -5;
        private const int drawPosX = -5;

        private Loopy.Model.Object _model;

        public Cloud( Loopy.Model.Object model )
        {
            InitializeComponent();

            // セットするモデルに対してイベントリスナを登録
            _model = model;
            // Takes the general Object type, so any model subclass can drive this view.
            _model.Moved += new EventHandler(_model_moved);
            _model.uielement = this;
        }

        private void _model_moved(object sender, EventArgs e)
        {
            this.SetValue(Canvas.LeftProperty, ((Loopy.Model.Object)sender).position.X + drawPosX);
            this.SetValue(Canvas.TopProperty, ((Loopy.Model.Object)sender).position.Y + drawPosY);
        }

    }
}
