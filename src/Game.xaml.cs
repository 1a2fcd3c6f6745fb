using System.IO.IsolatedStorage;
using System.Windows;
using System.Windows.Controls;
using Loopy.Data;
using Loopy.Model;

namespace Loopy
{
    /// <summary>
    /// The game page: the ground, the city at its centre, the player in the sky, the score and
    /// the high score.
    /// </summary>
    public partial class Game : UserControl
    {
        /// <summary>
        /// The game being shown; the models read it.
        /// </summary>
        public static Game Instance;

        public int level;
        public Ground ground;
        public Model.MapoTofu player;
        private Model.City city;

        public Game()
        {
            Instance = this;
            InitializeComponent();
            ObjData.Instance = new ObjData();

            this.ground = new Ground();
            this.city = new Model.City();
            this.city.position = new Point( this.Width / 2, this.ground.position.Y + this.ground.indexY + this.city.indexY );
            this.GameObjectCanvas.Children.Add( new Sprite.City( this.city ) );
            this.player = new Model.MapoTofu();
            this.player.position = new Point( this.Width / 2, 100 );
            this.GameObjectCanvas.Children.Add( new Sprite.MapoTofu( this.player ) );

            // With no file in the store yet there is no high score.
            try {
                HighScore.ReadHighScore();
            } catch ( IsolatedStorageException ) {
                HighScore._highestScore = null;
            }
            this.HighScoreText.Text = HighScore._highestScore ?? "0";
        }
    }
}
