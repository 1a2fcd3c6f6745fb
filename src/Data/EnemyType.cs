/*
 * Names the four kinds of enemy the game tells apart.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Loopy.Data
{
    public enum EnemyType
    {
        Worker,
        Soldier,
        General,
        Airplane
    }
}
