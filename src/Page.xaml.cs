/*
 * Root control that hosts the Title screen as its first child page.
 */
using System.Windows;
using System.Windows.Controls;

namespace Loopy
{
	public partial class Page : UserControl
	{
        private UserControl childPage;
		public Page()
		{
			this.InitializeComponent();
            childPage = new Title();
            this.LayoutRoot.Children.Add( childPage );
		}
	}
}
