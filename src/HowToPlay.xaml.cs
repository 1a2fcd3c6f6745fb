/*
 * Help panel whose close button hides it by collapsing it, so it no longer takes up layout space.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Loopy
{
    public partial class HowToPlay : UserControl
    {
        public HowToPlay()
        {
            InitializeComponent();
        }

        private void CloseButton_Click( object sender, RoutedEventArgs e )
        {
            this.Visibility = System.Windows.Visibility.Collapsed;
        }
    }
}
