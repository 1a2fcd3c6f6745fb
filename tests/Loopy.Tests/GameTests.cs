/*
 * Tests play whole games through Plugin: Key sets or clears a key's state, Frame advances one
 * frame, Dump returns the screen as text and Click presses a named button. Each test starts a
 * fresh game with StartTests.StartGame and counts frames from that point, so its frame numbers
 * follow the enemy schedule given in the class summary. Results are read from Game fields, the
 * shared ObjData lists, HighScore and the dumped screen.
 */
using System.IO.IsolatedStorage;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Loopy.Data;
using Loopy.Model;
using Xunit;

namespace Loopy.Tests
{
    /// <summary>
    /// Games played through the plug-in, as the host plays them. The first enemy is a worker
    /// that walks in from the left at frame 180 and fires at the player at frame 330.
    /// </summary>
    public class GameTests
    {
        private static void Frames(int count)
        {
            for (int i = 0; i < count; i++) Plugin.Frame();
        }

        /// <summary>
        /// Holds the key for the given number of frames. The release itself advances no frame.
        /// </summary>
        private static void Press(Key key, int frames)
        {
            Plugin.Key(key, true);
            Frames(frames);
            Plugin.Key(key, false);
        }

        /// <summary>
        /// The worker's first volleys are aimed where the player stands at frame 330; stepping
        /// 8 pixels aside at frame 420 lets them pass near.
        /// </summary>
        private static void StepAside()
        {
            // Shift halves the step to 2 pixels a frame, so four frames move the player 8 pixels
            // right, taking frames 420 to 423.
            Plugin.Key(Key.Shift, true);
            Press(Key.Right, 4);
            Plugin.Key(Key.Shift, false);
        }

        [Fact]
        public void PlayerMovesWithArrowsSlowsWithShiftAndStaysAboveGround()
        {
            Game game = StartTests.StartGame();
            // The player starts at (320,100) and moves 4 pixels a frame, so 10 frames reach x 280.
            Press(Key.Left, 10);
            Assert.Equal(280, game.player.position.X);
            // With Shift held the next 10 frames move only 20 pixels, to x 260.
            Plugin.Key(Key.Shift, true);
            Press(Key.Left, 10);
            Plugin.Key(Key.Shift, false);
            Assert.Equal(260, game.player.position.X);
            Assert.Contains("Ellipse Hantei opacity 0.5", Plugin.Dump());

            // Thirty frames up would pass y 0, and 120 frames down would reach 480, so both stops
            // show the position held within 0 to 400.
            Press(Key.Up, 30);
            Assert.Equal(0, game.player.position.Y);
            Press(Key.Down, 120);
            Assert.Equal(400, game.player.position.Y);
            // The sprite is drawn 28 pixels left of and above the position, so (260,400) shows at
            // (232,372), just as (320,100) shows at (292,72) at the start.
            Assert.Contains("MapoTofu (232,372)", Plugin.Dump());
        }

        [Fact]
        public void ShotKillsWalkerAndScoreRises()
        {
            Game game = StartTests.StartGame();
            // Both keys stay held, so the player keeps moving left and firing while the walker
            // comes in from the left at frame 180.
            Plugin.Key(Key.Left, true);
            Plugin.Key(Key.Z, true);
            Frames(200);

            // Killing the walker is worth 1,000 points and removes it from the enemy list.
            Assert.Equal("1,000", game.ScoreText.Text);
            Assert.Empty(ObjData.Instance._enemyArray);
            string screen = Plugin.Dump();
            Assert.Contains("HitPlayerShot", screen);
            Assert.Contains("Skeleton", screen);
        }

        [Fact]
        public void BombFallsOneAtATimeAndExplodesOnTheWalker()
        {
            Game game = StartTests.StartGame();
            Press(Key.Left, 165);
            // Holding X for five frames still leaves only a single bomb in flight.
            Press(Key.X, 5);
            Assert.Single(ObjData.Instance._bombArray);

            // Thirty-five frames later the bomb is gone, one explosion stands and the kill has
            // scored 1,000. The explosion itself is removed within 60 more frames.
            Frames(35);
            Assert.Empty(ObjData.Instance._bombArray);
            Assert.Single(ObjData.Instance._explosionArray);
            Assert.Equal("1,000", game.ScoreText.Text);
            Frames(60);
            Assert.Empty(ObjData.Instance._explosionArray);
        }

        [Fact]
        public void EnemiesOfAllKindsEnterAndWorkerAndAirplaneFire()
        {
            StartTests.StartGame();
            // One frame past the worker's first shot at frame 330, its volley is three Maru
            // bullets.
            Frames(331);
            Assert.Equal(3, ObjData.Instance._enemybulletArray.Count(b => b.uielement is Sprite.EnemyBullet.Maru));

            // Play runs up to frame 420, spends four frames stepping aside, then continues on to
            // frame 790.
            Frames(420 - 331);
            StepAside();
            Frames(790 - 424);
            // Enemies stay listed in the order they entered, and the airplane is the fourth.
            Assert.Equal(new[] { EnemyType.Worker, EnemyType.Soldier, EnemyType.General, EnemyType.Airplane }, ObjData.Instance._enemyArray.Select(e => e.data.type));
            Enemy airplane = ObjData.Instance._enemyArray[3];
            Assert.Contains(ObjData.Instance._enemybulletArray, b => b.uielement is Sprite.EnemyBullet.KimchiBullet && System.Math.Abs(b.position.X - airplane.position.X) < 20);
        }

        [Fact]
        public void CityLetsTheClerkOutAndFiresPastLevel150()
        {
            Game game = StartTests.StartGame();
            // The level is set before the first frame is played.
            game.level = 150;
            Frames(301);
            Assert.Contains("Gyuin (270,299.5) opacity 0.98", Plugin.Dump());
            Frames(30);
            Assert.Contains("Gyuin (270,299.5) opacity 0.48", Plugin.Dump());

            Frames(41);
            // Frame 372 is 301 + 30 + 41.
            Assert.Contains(ObjData.Instance._enemybulletArray, b => System.Math.Abs(b.position.X - 320) < 5 && b.position.Y < 349.5);
        }

        [Fact]
        public void GrazingBulletIsMarkedAndHitEndsTheGame()
        {
            Game game = StartTests.StartGame();
            // The step aside at frame 420 puts the player near enough to the worker's volley to
            // graze it, and GameOver is still not shown 30 frames later.
            Frames(420);
            StepAside();
            Frames(30);
            Assert.Contains(ObjData.Instance._enemybulletArray, b => b.IsGrazed);
            Assert.Contains("Grazing", Plugin.Dump());
            Assert.DoesNotContain("GameOver", Plugin.Dump());

            // A hit comes within 400 more frames. After GameOver the level stays fixed for 60
            // frames.
            Frames(400);
            Assert.Contains("GameOver", Plugin.Dump());
            int level = game.level;
            Frames(60);
            Assert.Equal(level, game.level);

            // The Enter press alone brings back the title, with no frame in between.
            Plugin.Key(Key.Enter, true);
            Assert.Contains("Title", Plugin.Dump());
        }

        [Fact]
        public void GameEndsInTimeOverAt720Seconds()
        {
            Game game = StartTests.StartGame();
            Frames(119);
            Assert.Contains("GameStart", Plugin.Dump());
            // The loop runs up to frame 43199. Frame 43200 is 720 seconds at 60 frames a second,
            // so TimeOver appears only on the next frame, by which point the level has reached
            // 666.
            for (int frame = 119; frame < 43199; frame++)
            {
                Plugin.Frame();
                // The player dodges every bullet.
                ObjData.Instance._enemybulletArray.Clear();
            }
            Assert.DoesNotContain("GameStart", Plugin.Dump());
            Assert.DoesNotContain("TimeOver", Plugin.Dump());
            Assert.Equal(666, game.level);
            Plugin.Frame();
            Assert.Contains("TimeOver", Plugin.Dump());
        }

        [Fact]
        public void BeatenHighScoreIsStoredAndShownInTheNextGame()
        {
            // Deleting the stored file makes the next game show the default high score of
            // 100,000,000.
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            {
                if (store.FileExists(HighScore._fileName)) store.DeleteFile(HighScore._fileName);
            }
            Game game = StartTests.StartGame();
            Assert.Equal("100,000,000", game.HighScoreText.Text);
            // Storing 500 gives the next game a high score that one kill can beat.
            HighScore._highestScore = "500";
            HighScore.WriteOutHighScore();
            game = StartTests.StartGame();
            Assert.Equal("500", game.HighScoreText.Text);
            // Killing the walker scores 1,000, which beats 500, and the high score text follows
            // the score before the game ends within 600 frames.
            Plugin.Key(Key.Left, true);
            Plugin.Key(Key.Z, true);
            Frames(600);
            Assert.Contains("GameOver", Plugin.Dump());
            Assert.Equal("1,000", game.HighScoreText.Text);

            Plugin.Key(Key.Enter, true);
            // The new game shows 1,000, so the beaten score was stored when the previous game
            // ended.
            game = StartTests.StartGame();
            Assert.Equal("1,000", game.HighScoreText.Text);
            // A second game ending within 600 frames leaves the stored 1,000 in place.
            Frames(600);
            Assert.Contains("GameOver", Plugin.Dump());
            Assert.Equal("1,000", HighScore.ReadHighScore());
        }
    }
}
