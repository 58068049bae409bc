/*
 * Drives the full game through its level menu with the virtual pad. It covers moving on the
 * five-by-two level grid, opening a level's select box, playing one level alone up to name entry,
 * and reading and writing the per-level high-score files. Each test is an iterator of steps handed
 * to GameHarness.play. The two helpers are iterators too, and they are yielded as single steps so
 * tests can reuse their button sequences.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework.GamerServices;
using PadHost;
using Xunit;

namespace NeonPrime.Tests
{
    public class LevelMenuTests
    {
        //Function to open the level menu of the full game and pick the level at a column and row.
        private static IEnumerable toLevelSelect(GameHarness h, int column, int row)
        {
            yield return h.toMainMenu();
            // Trial mode is switched off before option 1 is chosen so that every column can be
            // reached. The level number is row × 5 + column + 1, so (3, 0) picks level 4.
            Guide.IsTrialMode = false;
            yield return h.choose(1);
            for (int index = 0; index < column; index++)
            {
                yield return h.press(PadButton.DPadRight);
            }
            for (int index = 0; index < row; index++)
            {
                yield return h.press(PadButton.DPadDown);
            }
            yield return h.press(PadButton.A);
            Assert.Equal("level select", h.state);
        }

        //Function to clear the wave of a single level and reach name entry.
        private static IEnumerable clearWave(GameHarness h)
        {
            // clearWave is called straight on the harness, and the game gets up to 600 frames to
            // reach game over, where name entry follows.
            h.clearWave();
            yield return h.waitFor(() => h.state == "game over", 600);
        }

        [Fact]
        public void theLevelGridMovesWithinItsBoundsOpensTheSelectBoxAndGoesBack()
        {
            GameHarness.play(h => steps(h));
            static IEnumerable steps(GameHarness h)
            {
                yield return h.toMainMenu();
                Guide.IsTrialMode = false;
                yield return h.choose(1);
                Assert.Equal("level menu", h.state);
                // Holding right runs the cursor to the last column and stops it at 4. Holding down
                // stops at row 1, so the grid is five columns by two rows.
                yield return h.hold(PadButton.DPadRight);
                Assert.Equal(4, h.get<int>("optionXSelected"));
                yield return h.hold(PadButton.DPadDown);
                Assert.Equal(1, h.get<int>("optionYSelected"));
                Assert.True(h.get<Button[,]>("levelButtons")[4, 1].getIsSelected());
                yield return h.hold(PadButton.DPadUp);
                yield return h.hold(PadButton.DPadLeft);
                Assert.Equal(0, h.get<int>("optionXSelected"));
                Assert.Equal(0, h.get<int>("optionYSelected"));
                // A on cell (0, 0) opens the select box rather than starting the level. Each B
                // then steps back one screen: select box, level menu, main menu.
                yield return h.press(PadButton.A);
                Assert.Equal("level select", h.state);
                yield return h.press(PadButton.B);
                Assert.Equal("level menu", h.state);
                yield return h.press(PadButton.B);
                Assert.Equal("main menu", h.state);
            }
        }

        [Fact]
        public void aSingleLevelPlaysAloneWithFiveLivesAndEndsInNameEntry()
        {
            GameHarness.play(h => steps(h));
            static IEnumerable steps(GameHarness h)
            {
                yield return toLevelSelect(h, 0, 0);
                yield return h.press(PadButton.A);
                // Level 1 played alone starts with its six enemies, five lives, no continues and
                // story mode off.
                Assert.Equal("playing game", h.state);
                Assert.Equal(1, h.get<int>("currentLevel"));
                Assert.Equal(6, h.get<List<SpaceShip>>("enemyShips").Count);
                Assert.Equal(5, h.get<int>("lives"));
                Assert.Equal(0, h.get<int>("continues"));
                Assert.False(h.get<bool>("storyMode"));
                Assert.Equal("enemy1", h.get<List<SpaceShip>>("enemyShips")[0].getSpaceShipName());
                yield return h.wait(30);
                yield return clearWave(h);
                // After the single wave the game counts as completed and bossState stays "false",
                // so no boss fight follows a lone level.
                Assert.True(h.get<bool>("gameCompleted"));
                Assert.Equal("false", h.get<string>("bossState"));
            }
        }

        [Fact]
        public void levelHighScoresShowThatLevelsTableAndBGoesBackToTheLevelMenu()
        {
            GameHarness.play(h => steps(h));
            static IEnumerable steps(GameHarness h)
            {
                yield return toLevelSelect(h, 3, 0);
                // The table is written in the name:score form after the select box is open. The
                // screen shows "four", so the file is read when the entry is chosen.
                File.WriteAllLines(Path.Combine(GameHarness.saveFolder, "NeonPrime_HighScores4.dat"), new[] { "four:444" });
                yield return h.press(PadButton.DPadDown);
                // Down then A picks the select box's second entry, the level's high-score table. B
                // from there returns to the level menu, not the main menu.
                yield return h.press(PadButton.A);
                Assert.Equal("highscores", h.state);
                Assert.Equal(new List<string> { "four" }, h.get<List<string>>("playerScoresName"));
                yield return h.press(PadButton.B);
                Assert.Equal("level menu", h.state);
            }
        }

        [Fact]
        public void nameEntryWrapsLettersKeepsTenSlotsAndSavesUnderTheLevel()
        {
            GameHarness.play(h => steps(h));
            static IEnumerable steps(GameHarness h)
            {
                yield return toLevelSelect(h, 1, 0);
                yield return h.press(PadButton.A);
                h.set("playerScore", 9000);
                yield return clearWave(h);
                // The slot cursor is clamped at 0 on the left. Down from a gives position 26, and
                // two ups pass a to reach b, so up counts forward and wraps from 26 to 0.
                yield return h.press(PadButton.DPadLeft);
                Assert.Equal(0, h.get<int>("namePosition"));
                yield return h.press(PadButton.DPadDown);
                Assert.Equal(26, h.get<int>("charPosition"));
                yield return h.press(PadButton.DPadUp);
                yield return h.press(PadButton.DPadUp);
                Assert.Equal("b", h.get<string[]>("playersName")[0]);
                yield return h.press(PadButton.DPadRight);
                // Two downs from a in slot 1 go 0 → 26 → 25, which is z.
                yield return h.press(PadButton.DPadDown);
                yield return h.press(PadButton.DPadDown);
                Assert.Equal("z", h.get<string[]>("playersName")[1]);
                // Eleven rights from slot 1 stop at slot 9, so a name has ten slots, and untouched
                // slots stay a.
                for (int index = 0; index < 11; index++)
                {
                    yield return h.press(PadButton.DPadRight);
                }
                Assert.Equal(9, h.get<int>("namePosition"));
                Assert.Equal("bzaaaaaaaa", h.call("getPlayersName"));
                yield return h.press(PadButton.Start);
                Assert.Equal("highscores", h.state);
                List<string> names = h.get<List<string>>("playerScoresName");
                // 9000 lands at index 1 of level 2's table, which is kept at ten entries and saved
                // to NeonPrime_HighScores2.dat. The story table file does not receive it.
                Assert.Equal("bzaaaaaaaa", names[1]);
                Assert.Equal(9000, h.get<List<int>>("playerScores")[1]);
                Assert.Equal(10, names.Count);
                string container = GameHarness.saveFolder;
                Assert.Equal("bzaaaaaaaa:9000", File.ReadAllLines(Path.Combine(container, "NeonPrime_HighScores2.dat"))[1]);
                Assert.DoesNotContain("bzaaaaaaaa:9000", File.ReadAllLines(Path.Combine(container, "NeonPrime_HighScores.dat")));
                // After a level score is saved, B leads to the main menu.
                yield return h.press(PadButton.B);
                Assert.Equal("main menu", h.state);
            }
        }

        [Fact]
        public void aStoryScoreGoesToTheStoryTable()
        {
            GameHarness.play(h => steps(h));
            static IEnumerable steps(GameHarness h)
            {
                yield return h.toStoryGame();
                h.set("playerScore", 60000);
                // Setting gameState straight to game over skips play, and the two frames let the
                // game reach name entry before Start saves.
                h.set("gameState", "game over");
                yield return h.wait(2);
                yield return h.press(PadButton.Start);
                Assert.Equal("highscores", h.state);
                // With no letter changed the saved name is "a". 60000 heads the story table, while
                // level 1's table keeps "ace:10000" at the top.
                Assert.Equal("a", h.get<List<string>>("playerScoresName")[0]);
                string container = GameHarness.saveFolder;
                Assert.Equal("a:60000", File.ReadAllLines(Path.Combine(container, "NeonPrime_HighScores.dat"))[0]);
                Assert.Equal("ace:10000", File.ReadAllLines(Path.Combine(container, "NeonPrime_HighScores1.dat"))[0]);
            }
        }
    }
}
