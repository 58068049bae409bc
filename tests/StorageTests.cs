/*
 * Checks the high score files. Through the save device directly, it covers seeding the story table
 * and the level tables, and inserting a score by rank while keeping ten rows. Through the running
 * game, it covers seeding on the first menu frame and reading the saved rows on a later run. Each
 * test starts from an empty save folder, so files left by one test cannot satisfy another.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using EasyStorage;
using Xunit;

namespace NeonPrime.Tests
{
    public class StorageTests
    {
        /// <summary>
        /// The fresh folder is set before the device is built and prompted, so the device opens on
        /// an empty container.
        /// </summary>
        private static SharedSaveDevice newDevice()
        {
            GameHarness.useFreshSaveFolder();
            SharedSaveDevice device = new SharedSaveDevice();
            device.PromptForDevice();
            return device;
        }

        [Fact]
        public void createFilesSeedsTheStoryAndElevenLevelTablesFromTheShippedFile()
        {
            GameHarness.isolated((System.Action)body, body);
            static void body()
            {
                SharedSaveDevice device = newDevice();
                HighScore scores = new HighScore();
                scores.createFiles(device);
                Assert.True(device.FileExists("NeonPrime_Save", "NeonPrime_HighScores.dat"));
                Assert.True(device.FileExists("NeonPrime_Save", "NeonPrime_HighScores10.dat"));
                Assert.True(device.FileExists("NeonPrime_Save", "NeonPrime_HighScores11.dat"));
                // Level "7" reads its seeded copy, so its rows come back best first as shipped.
                scores.loadHighScores("7", device);
                Assert.Equal(new List<string> { "ace", "nova", "pulse", "comet", "blaze", "orbit", "ray", "flux", "spark", "dot" }, scores.getPlayerNames());
                Assert.Equal(10000, scores.getPlayerScores()[0]);
                Assert.Equal(100, scores.getPlayerScores()[9]);
            }
        }

        [Fact]
        public void saveHighScoresKeepsRankOrderAndTenRows()
        {
            GameHarness.isolated((System.Action)body, body);
            static void body()
            {
                SharedSaveDevice device = newDevice();
                HighScore scores = new HighScore();
                scores.createFiles(device);
                // 5500 falls between 6000 and 5000, so it lands at index 3 and the table still
                // holds ten rows.
                scores.saveHighScores("3", "zed", 5500, device);
                scores.loadHighScores("3", device);
                Assert.Equal(new List<int> { 10000, 8000, 6000, 5500, 5000, 4000, 3000, 2000, 1000, 500 }, scores.getPlayerScores());
                Assert.Equal("zed", scores.getPlayerNames()[3]);
                // 50 is below every row, so the table is unchanged.
                scores.saveHighScores("3", "low", 50, device);
                scores.loadHighScores("3", device);
                Assert.DoesNotContain("low", scores.getPlayerNames());
                Assert.Equal(10, scores.getPlayerNames().Count);
                // Another level's table and the story table are left as they were.
                scores.loadHighScores("", device);
                Assert.DoesNotContain("zed", scores.getPlayerNames());
            }
        }

        [Fact]
        public void theFirstMenuFrameSeedsTheFilesAndALaterRunReadsWhatWasSaved()
        {
            GameHarness.play(h => steps(h));
            static IEnumerable steps(GameHarness h)
            {
                string container = GameHarness.saveFolder;
                yield return h.toMainMenu();
                // A few updates let the menu's first frame write the files.
                yield return h.wait(3);
                Assert.True(File.Exists(Path.Combine(container, "NeonPrime_HighScores.dat")));
                Assert.True(File.Exists(Path.Combine(container, "NeonPrime_HighScores5.dat")));
                Assert.True(h.get<bool>("filesExists"));
                // A later run: what is saved is read, not seeded again.
                File.WriteAllLines(Path.Combine(container, "NeonPrime_HighScores.dat"), new[] { "kept:999", "next:5" });
                // Clearing the flag makes the game check for the files again; since they exist, it
                // reads them instead of seeding over them.
                h.set("filesExists", false);
                // Menu entry 3 opens the high score screen, which loads the story table.
                yield return h.choose(3);
                Assert.Equal("highscores", h.state);
                Assert.Equal(new List<string> { "kept", "next" }, h.get<List<string>>("playerScoresName"));
            }
        }
    }
}
