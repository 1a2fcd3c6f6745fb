/*
 * A hit flash placed once at its model's position, with a -15 offset to centre it. It plays its
 * storyboard when loaded and does not follow the model afterwards.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Loopy.Model;

namespace Loopy.Sprite.Effect
{
    public partial class HitPlayerShot : UserControl
    {
        private const int drawPosY = -15;      //50out :: タテヨコセンタリング
        private const int drawPosX = -15;

        private Loopy.Model.Effect _model;

        public HitPlayerShot(Loopy.Model.Effect model)
        {
            InitializeComponent();

            // セットするモデルに対してイベントリスナを登録
            this._model = model;
            // Registers itself on the model without subscribing to Moved, so the flash stays where
            // it was first placed.
            model.uielement = this;

            // Initial position
            this.SetValue(Canvas.LeftProperty, model.position.X + drawPosX);
            this.SetValue(Canvas.TopProperty, model.position.Y + drawPosY);
        }
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The storyboard starts once the control is in the visual tree.
            Storyboard1.Begin();
        }
    }
}
