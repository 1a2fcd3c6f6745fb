/*
 * These tests start the program through Plugin with a new App. They check the title's how-to-play
 * panel, the screen a started game shows, and how an exception thrown during a frame is reported.
 * StartGame is also the entry point the other test classes use to get a running Game.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using Loopy.Model;
using Xunit;

// The plug-in, the application and the game are one of each at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Loopy.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Starts the program as the plug-in does and presses the title's start button.
        /// </summary>
        public static Game StartGame()
        {
            Plugin.Start(new App());
            // Click returns whether the named button could be pressed. The running game is then
            // read back from Game.Instance.
            Assert.True(Plugin.Click("StartButton"));
            return Game.Instance;
        }

        [Fact]
        public void StartShowsTitleAndHowToPlayOpensAndCloses()
        {
            Plugin.Start(new App());
            Assert.Contains("HowToPlay HowToPlayPanel Collapsed", Plugin.Dump());
            // While the panel is collapsed, its close button cannot be clicked.
            Assert.False(Plugin.Click("CloseButton"));

            Assert.True(Plugin.Click("HowToPlayButton"));
            // Once the panel is open, nothing on the screen is collapsed.
            Assert.DoesNotContain("Collapsed", Plugin.Dump());

            Assert.True(Plugin.Click("CloseButton"));
            Assert.Contains("HowToPlay HowToPlayPanel Collapsed", Plugin.Dump());
        }

        [Fact]
        public void StartButtonOpensGameWithCityPlayerAndScore()
        {
            Game game = StartGame();

            string screen = Plugin.Dump();
            Assert.DoesNotContain("Title", screen);
            // The game opens 640 wide with the city, the player sprite and a zero score, and no
            // enemies yet.
            Assert.Contains("City (290,299.5)", screen);
            Assert.Contains("MapoTofu (292,72)", screen);
            Assert.Contains("TextBlock ScoreText (8,8) \"0\"", screen);
            Assert.Equal(640, game.Width);
            Assert.Empty(ObjData.Instance._enemyArray);
        }

        [Fact]
        public void AnExceptionFromTheGameIsReportedToTheBrowser()
        {
            Plugin.Start(new App());
            // Every following frame throws from a Rendering handler.
            CompositionTarget.Rendering += delegate { throw new InvalidOperationException("bad \"frame\"\\"); };
            StringWriter console = new StringWriter();
            TextWriter standardError = Console.Error;
            // The report goes to standard error, so it is captured here. The real writer is
            // restored in finally even if Frame throws, so later tests still write to it.
            Console.SetError(console);
            try {
                Plugin.Frame();
            } finally {
                Console.SetError(standardError);
            }
            // The report is a JavaScript throw statement. The message's double quotes become
            // apostrophes and its trailing backslash is doubled, so bad "frame"\ comes out as bad
            // 'frame'\\ inside the string.
            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight 2 Application bad 'frame'\\\\", console.ToString());
        }
    }
}
