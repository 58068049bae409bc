/*
 * Runs the game from launch under the harness and checks that the intro video plays with the level
 * and font content already loaded, then that the main menu follows once the video ends, with its
 * music queued.
 */
using System.Collections;
using Microsoft.Xna.Framework.Media;
using PadHost;
using Xunit;

namespace NeonPrime.Tests
{
    public class StartTests
    {
        [Fact]
        public void introPlaysToItsEndThenMainMenuWithMenuMusic()
        {
            // The local iterator supplies the steps, and each yielded wait lets the game run until
            // its condition holds.
            GameHarness.play(h => steps(h));
            static IEnumerable steps(GameHarness h)
            {
                yield return h.waitFor(() => h.state == "playing video");
                Assert.Equal(MediaState.Playing, h.videoState);
                // Ten levels, each a list of ships, are built before the intro starts.
                Assert.Equal(10, h.get<System.Collections.Generic.List<System.Collections.Generic.List<SpaceShip>>>("gameLevels").Count);
                Assert.NotNull(h.get<object>("outro"));
                Assert.NotNull(h.get<Microsoft.Xna.Framework.Graphics.SpriteFont>("gameOverFont"));
                // The larger limit lets the intro play out by itself.
                yield return h.waitFor(() => h.state == "main menu", 100000);
                Assert.Equal(MediaState.Stopped, h.videoState);
                // The menu plays the sixth level track.
                Assert.Same(h.get<Song[]>("levelMusic")[5], MediaPlayer.Queue.ActiveSong);
                //A song that ends just as playMusic starts another can lock MonoGame's player, so each lasts minutes.
                Assert.All(h.get<Song[]>("levelMusic"), song => Assert.True(song.Duration.TotalMinutes > 2, song.Name));
                Assert.All(h.get<Song[]>("bossMusic"), song => Assert.True(song.Duration.TotalMinutes > 2, song.Name));
                Assert.True(h.get<bool>("isTrialMode"));
                Assert.Equal("b3", h.get<Button[,]>("levelButtons")[2, 0].getTexture().Name);
            }
        }
    }
}
