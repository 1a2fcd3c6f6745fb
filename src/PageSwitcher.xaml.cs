/*
 * A root control that shows one page at a time. It starts with the title page unless content is
 * already set, and Navigate replaces the shown page as a whole.
 */
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Windows;
using System.IO.IsolatedStorage;
using System.Windows.Browser;

namespace Loopy
{
    public partial class PageSwitcher : UserControl
    {
        public PageSwitcher()
        {
            InitializeComponent();

            // Checked after InitializeComponent, so content set by the markup is kept.
            if (Content == null)
            {
                Content = new Title();
            }
        }

        public void Navigate(UserControl next)
        {
            // The previous page is simply replaced. Nothing else is done to it here.
            Content = next;
        }

    }
}
