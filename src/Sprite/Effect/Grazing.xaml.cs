/*
 * A fixed grazing flash, centred on the model's position when it is built. It plays its storyboard
 * once loaded. It does not subscribe to Moved, so it never moves after placement.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Loopy.Model;

namespace Loopy.Sprite.Effect
{
    public partial class Grazing : UserControl
    {
        /// <summary>
        /// -29 on both axes centres the image on the model's position.
        /// </summary>
        private const int drawPosY = -29;      //50out :: タテヨコセンタリング
        private const int drawPosX = -29;

        private Loopy.Model.Effect _model;

        public Grazing(Loopy.Model.Effect model)
        {
            InitializeComponent();

            // セットするモデルに対してイベントリスナを登録
            _model = model;
            // Registers as the model's element without subscribing to Moved.
            _model.uielement = this;

            this.SetValue(Canvas.LeftProperty, model.position.X + drawPosX);
            this.SetValue(Canvas.TopProperty, model.position.Y + drawPosY);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The animation starts only once the control is in the visual tree.
            Storyboard1.Begin();
        }
    }
}
