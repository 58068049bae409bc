/*
 * Plays the game through its menus with the virtual pad. It covers skipping the intro, moving and
 * choosing on the main menu, the details and credits screens, exit, pausing by Start or by
 * unplugging, sound toggling, rumble on a hit, and the trial-mode limits. Each test is an iterator
 * of steps run by GameHarness.play and mostly checks the state string or private fields read by
 * name.
 */
using System.Collections;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using PadHost;
using Xunit;

namespace NeonPrime.Tests
{
    public class MenuTests
    {
        [Fact]
        public void startSkipsTheIntroAndTheTrialGreysLevelsThreeToFive()
        {
            GameHarness.play(h => steps(h));
            static IEnumerable steps(GameHarness h)
            {
                yield return h.waitFor(() => h.state == "playing video");
                yield return h.press(PadButton.Start);
                // Start cuts the intro short: within 10 frames the menu shows and the video player
                // is stopped.
                yield return h.waitFor(() => h.state == "main menu", 10);
                Assert.Equal(MediaState.Stopped, h.videoState);
                Assert.True(h.get<bool>("isTrialMode"));
                // The harness starts in trial mode, where level 3's button uses the b3 texture;
                // the full game shows texture 3 instead, as the last test checks.
                Assert.Equal("b3", h.get<Button[,]>("levelButtons")[2, 0].getTexture().Name);
            }
        }

        [Fact]
        public void menuCursorRepeatsEveryThirteenFramesIsClampedAndAChooses()
        {
            GameHarness.play(h => steps(h));
            static IEnumerable steps(GameHarness h)
            {
                yield return h.toMainMenu();
                h.pad.setButton(PadButton.DPadDown, true);
                // The cursor moves at once and then every 13 frames, so 28 held frames move it at
                // frames 0, 13 and 26: three steps, from option 0 to option 3.
                yield return h.wait(28);
                h.pad.setButton(PadButton.DPadDown, false);
                yield return h.wait(14);
                Assert.Equal(3, h.get<int>("optionSelected"));
                Assert.True(h.get<Button[]>("menuButtons")[3].getIsSelected());
                h.pad.setButton(PadButton.DPadDown, true);
                // 100 held frames would pass the end, but the cursor stops at option 5, the last
                // one; holding up likewise stops at 0.
                yield return h.wait(100);
                h.pad.setButton(PadButton.DPadDown, false);
                Assert.Equal(5, h.get<int>("optionSelected"));
                h.pad.setButton(PadButton.DPadUp, true);
                yield return h.wait(100);
                h.pad.setButton(PadButton.DPadUp, false);
                yield return h.wait(14);
                Assert.Equal(0, h.get<int>("optionSelected"));
                yield return h.choose(1);
                Assert.Equal("level menu", h.state);
                // Choosing records PlayerIndex.One as the controlling player, the index the
                // virtual pad is read on.
                Assert.Equal(PlayerIndex.One, h.get<PlayerIndex>("controllingPlayer"));
            }
        }

        [Fact]
        public void detailsAndCreditsGoBackToTheMainMenuWithB()
        {
            GameHarness.play(h => steps(h));
            static IEnumerable steps(GameHarness h)
            {
                yield return h.toMainMenu();
                // Option 2 is details and option 4 is credits.
                yield return h.choose(2);
                Assert.Equal("details", h.state);
                yield return h.press(PadButton.B);
                Assert.Equal("main menu", h.state);
                yield return h.wait(14);
                yield return h.choose(4);
                Assert.Equal("credits", h.state);
                yield return h.press(PadButton.B);
                Assert.Equal("main menu", h.state);
            }
        }

        [Fact]
        public void exitClosesTheGame()
        {
            GameHarness.play(h => steps(h));
            static IEnumerable steps(GameHarness h)
            {
                yield return h.toMainMenu();
                yield return h.choose(5);
                // The game must close by itself: the script never ends, so only Exit stops the run.
                yield return h.waitFor(() => false, 300);
            }
        }

        [Fact]
        public void startAndUnpluggingPauseAndThePauseMenuResumesOrQuits()
        {
            GameHarness.play(h => steps(h));
            static IEnumerable steps(GameHarness h)
            {
                yield return h.toStoryGame();
                yield return h.press(PadButton.Start);
                Assert.Equal("game paused", h.state);
                yield return h.press(PadButton.A);
                Assert.Equal("playing game", h.state);
                // Unplugging the pad during play pauses the game within three frames. After the
                // pad is plugged in again, down then A picks the pause menu's second entry, which
                // quits to the main menu.
                h.pad.unplug();
                yield return h.wait(3);
                Assert.Equal("game paused", h.state);
                h.pad.plugIn();
                yield return h.wait(14);
                yield return h.press(PadButton.DPadDown);
                yield return h.press(PadButton.A);
                Assert.Equal("main menu", h.state);
            }
        }

        [Fact]
        public void yTogglesMusicAndEffects()
        {
            GameHarness.play(h => steps(h));
            static IEnumerable steps(GameHarness h)
            {
                yield return h.toMainMenu();
                // Y mutes the music player and sets the effects volume to 0; a second Y unmutes
                // the music and brings the volume back to 0.2.
                yield return h.press(PadButton.Y);
                Assert.True(MediaPlayer.IsMuted);
                Assert.Equal(0f, h.get<float>("soundVolume"));
                yield return h.press(PadButton.Y);
                Assert.False(MediaPlayer.IsMuted);
                Assert.Equal(0.2f, h.get<float>("soundVolume"));
            }
        }

        [Fact]
        public void aHitRumblesThePadAndThePauseMenuStopsIt()
        {
            GameHarness.play(h => steps(h));
            static IEnumerable steps(GameHarness h)
            {
                yield return h.toStoryGame();
                SpaceShip player = h.get<SpaceShip>("playerShip");
                // initiaiseBullet is called by name with the player's position, angle 90, a zero
                // third argument, the bullet texture and 100. Within three frames it hits: health
                // reads 1300 and the left motor runs at 0.6.
                h.call("initiaiseBullet", player.getPosition(), 90, 0, h.game.Content.Load<Texture2D>("bullet"), 100);
                yield return h.wait(3);
                Assert.Equal(0.6f, h.pad.getLeftMotor(), 3);
                Assert.Equal(1300, player.getHealth());
                yield return h.press(PadButton.Start);
                Assert.Equal("game paused", h.state);
                // Opening the pause menu sets the motors back to 0, which the pad records through
                // its rumble callback.
                Assert.Equal(0f, h.pad.getLeftMotor());
            }
        }

        [Fact]
        public void trialShowsTheSignInMessageAndLimitsTheLevelMenuUntilTheFullGame()
        {
            GameHarness.play(h => steps(h));
            static IEnumerable steps(GameHarness h)
            {
                yield return h.toMainMenu();
                // X in trial mode shows the sign-in message, and B closes it.
                yield return h.press(PadButton.X);
                Assert.True(h.get<bool>("marketplaceLoginError"));
                yield return h.press(PadButton.B);
                Assert.False(h.get<bool>("marketplaceLoginError"));
                yield return h.choose(1);
                // In trial mode the cursor cannot leave the first two columns, so holding right
                // stops at 1.
                yield return h.hold(PadButton.DPadRight);
                Assert.Equal(1, h.get<int>("optionXSelected"));
                yield return h.press(PadButton.B);
                Assert.Equal("main menu", h.state);
                yield return h.wait(14);
                // Guide.IsTrialMode is static, so the finally puts trial mode back for the tests
                // that expect it, even when an assert fails.
                Guide.IsTrialMode = false;
                try
                {
                    yield return h.choose(1);
                    Assert.Equal("3", h.get<Button[,]>("levelButtons")[2, 0].getTexture().Name);
                    // Level numbers run row × 5 + column + 1, so cell (4, 1) is level 10.
                    Assert.Equal("10", h.get<Button[,]>("levelButtons")[4, 1].getName());
                }
                finally
                {
                    Guide.IsTrialMode = true;
                }
            }
        }
    }
}
