/*
 * Three splash overlays, for time over, game start and game over, each of which only loads its
 * XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Loopy.Sprite
{
    public partial class TimeOver : UserControl
    {
        public TimeOver()
        {
            InitializeComponent();
        }
    }

    public partial class GameStart : UserControl
    {
        public GameStart()
        {
            InitializeComponent();
        }
    }


    public partial class GameOver : UserControl
    {
        public GameOver()
        {
            InitializeComponent();
        }
    }
}
