/*
 * Names the two horizontal sides, left and right.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Loopy.Data
{
    public enum Side
    {
        left,
        right

    }
}
