/*
 * Each test drives a BulletShooter by calling Update once per frame after StartGame, then reads
 * the bullets it added to the shared ObjData enemy bullet list. The heading of each bullet is
 * measured with Atan2 of its vector. The first test checks the spread, speed, sprite and canvas of
 * a volley, the frame gap between volleys and the true that Update returns once the last volley is
 * out. The second test checks how kind turns each later volley.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Loopy.Data;
using Loopy.Model;
using Xunit;

namespace Loopy.Tests
{
    public class BulletShooterTests
    {
        private static double Direction(EnemyBullet bullet)
        {
            return Math.Atan2(bullet.vector.y, bullet.vector.x);
        }

        [Fact]
        public void FiresAimedSpreadVolleysIntervalFramesApartThenEnds()
        {
            Game game = StartTests.StartGame();
            List<EnemyBullet> bullets = ObjData.Instance._enemybulletArray;
            BulletType type = new BulletType { angle = 0.25, looks = 1, speed = 2, way = 3, interval = 4, bulletnum = 2 };
            // Straight below the player, so the aim is straight up.
            BulletShooter shooter = new BulletShooter(new Point(game.player.position.X, game.player.position.Y + 100), type);

            Assert.False(shooter.Update());
            // Screen y grows downward, so aiming up gives -π/2. With way 3 and angle 0.25 the
            // volley spans -π/2-0.25, -π/2 and -π/2+0.25. Comparing the whole list also shows that
            // it held no bullets before this volley.
            Assert.Equal(new[] { -Math.PI / 2 - 0.25, -Math.PI / 2, -Math.PI / 2 + 0.25 }, bullets.Select(Direction).ToArray(), new RoundedComparer());
            Assert.All(bullets, b => Assert.Equal(2, Math.Sqrt(b.vector.x * b.vector.x + b.vector.y * b.vector.y), 6));
            Assert.All(bullets, b => Assert.Contains(b.uielement, game.GameObjectCanvas.Children));
            Assert.IsType<Sprite.EnemyBullet.Maru>(bullets[0].uielement);

            // With interval 4 the next three updates fire nothing. The fifth update fires the
            // second and last volley (bulletnum 2) and returns true, and a further update still
            // returns true without firing.
            for (int frame = 0; frame < 3; frame++) Assert.False(shooter.Update());
            Assert.Equal(3, bullets.Count);
            Assert.True(shooter.Update());
            Assert.Equal(6, bullets.Count);
            Assert.True(shooter.Update());
            Assert.Equal(6, bullets.Count);

            // Entry 0 of the table ends on its first update without adding a bullet.
            Assert.True(new BulletShooter(new Point(0, 0), BulletType.BulletTypeData[0]).Update());
            Assert.Equal(6, bullets.Count);
        }

        [Fact]
        public void EachKindTurnsEveryVolleyByItsOwnRate()
        {
            Game game = StartTests.StartGame();
            Point below = new Point(game.player.position.X, game.player.position.Y + 100);
            foreach (int kind in new[] { 0, 1, 3 })
            {
                List<EnemyBullet> bullets = ObjData.Instance._enemybulletArray;
                bullets.Clear();
                BulletShooter shooter = new BulletShooter(below, new BulletType { kind = kind, angle = 0.1, looks = 2, speed = 3, way = 1, interval = 1, bulletnum = 3 });
                // Update returns true once the last volley has been fired.
                while (!shooter.Update()) { }
                // Each volley is one bullet, so the n-th bullet is the n-th volley. For kind 3 the
                // bullets sit 0, 0.3 and 0.6 past straight up, while kind 0 keeps all three
                // straight up.
                Assert.Equal(new[] { 0, 0.1 * kind, 0.2 * kind }, bullets.Select(b => Direction(b) + Math.PI / 2).ToArray(), new RoundedComparer());
                Assert.IsType<Sprite.EnemyBullet.KimchiBullet>(bullets[0].uielement);
            }
        }

        private class RoundedComparer : IEqualityComparer<double>
        {
            public bool Equals(double a, double b) => Math.Abs(a - b) < 1e-6;
            /// <summary>
            /// A constant hash keeps values that Equals treats as equal within 1e-6 in the same
            /// bucket.
            /// </summary>
            public int GetHashCode(double value) => 0;
        }
    }
}
