using System.Windows;
using System.Windows.Controls;

namespace Loopy
{
    public partial class Title : UserControl
    {
        public Title()
        {
            InitializeComponent();
        }

        private void StartButton_Click( object sender, RoutedEventArgs e )
        {
            ( (PageSwitcher)this.Parent ).Navigate( new Game() );
        }

        /// <summary>
        /// Shows the panel; its own close button collapses it again.
        /// </summary>
        private void HowToPlayButton_Click( object sender, RoutedEventArgs e )
        {
            this.HowToPlayPanel.Visibility = Visibility.Visible;
        }
    }
}
