/*
 * Reads, updates and writes per-level high score tables, stored as lines of "name:score" text
 * through an EasyStorage save device. playerDetails is the shared state: readXboxFile or
 * createFiles fill it with a file's lines followed by a trailing null, and getPlayerNames and
 * getPlayerScores split it while skipping that last entry. saveHighScores reads a level's table,
 * inserts a new score in order, writes the same number of lines back and then pauses the caller.
 * createFiles copies the table in Content/highscores1.dat into twelve save files.
 */
#region Using Statements
using System;
using System.IO;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using EasyStorage;
using System.Threading;
#endregion


namespace NeonPrime
{
    public class HighScore : Game
    {
        /// <summary>
        /// Raw lines of the last file read. The read loops also append the null that ends the
        /// stream, so every consumer stops at Count - 1.
        /// </summary>
        List<String> playerDetails = new List<string>();

        string containerName = "NeonPrime_Save";

        public HighScore()
            : base()
        {
        }

        private void saveDevice_SaveCompleted(object sender, FileActionCompletedEventArgs args)
        {
        }


        /// <summary>
        /// Writes the same table to NeonPrime_HighScores.dat and to NeonPrime_HighScores1.dat
        /// through NeonPrime_HighScores11.dat, twelve saves in all.
        /// </summary>
        public void createFiles(IAsyncSaveDevice saveDevice)
        {
            string name = "Content/highscores1.dat";

            List<string> fileNames = new List<string>();
            fileNames.Add("NeonPrime_HighScores.dat");

            // Iterates through the number of levels in the game to save
            // each of the Scores.
            List<String> newPlayerDetails = new List<string>();
            String details = "";
            // Adds files 1 to 11; the save loop below writes every file in the list.
            for (int i = 1; i < 12; i++)
            {
                fileNames.Add("NeonPrime_HighScores" + i.ToString() + ".dat");

            }

            playerDetails = new List<string>();

            StreamReader sr = new StreamReader(name);

            // Reads until ReadLine returns null and keeps that null too. For a file of A:300,
            // B:200, C:100 the list holds four entries ending in null, and the loops below handle
            // three.
            string line = sr.ReadLine();

            playerDetails.Add(line);


            if (File.Exists(name))
            {
                try
                {


                    while (line != null)
                    {
                        line = sr.ReadLine();
                        playerDetails.Add(line);
                    }

                    sr.Close();
                }
                catch
                {
                }
            }


            List<string> allNames = getPlayerNames();
            List<int> allScores = getPlayerScores();

            // restructures the data to be put into a file.
            for (int k = 0; k < playerDetails.Count - 1; k++)
            {
                // Rebuilding from the split parts keeps only the name before the first colon and
                // the score after it.
                details =  allNames[k] + ":" + allScores[k].ToString();
                newPlayerDetails.Add(details);
            }

            // Saves all the highscores to the file
            for (int i = 0; i < fileNames.Count; i++)
            {

                // Each queued save gets its own delegate, and every delegate writes from the same
                // newPlayerDetails list.
                FileAction writer = delegate(Stream stream)
                {
                    using (StreamWriter wr = new StreamWriter(stream))
                    {
                        for (int j = 0; j < newPlayerDetails.Count; j++)
                        {
                            wr.WriteLine(newPlayerDetails[j]);
                        }
                    }
                };

                saveDevice.SaveAsync(containerName, fileNames[i], writer);
            }
        }


        public void readXboxFile(String fileName, IAsyncSaveDevice saveDevice)
        {
            string line;
            playerDetails = new List<String>();

            // playerDetails is replaced with an empty list before Load is called, so a failed read
            // leaves none of the previous file's lines.
            saveDevice.Load(containerName, fileName,
                delegate(Stream stream)
                {
                    using (StreamReader rr = new StreamReader(stream))
                    {
                        // Same pattern as createFiles: the final null is kept in the list.
                        line = rr.ReadLine();
                        
                        playerDetails.Add(line);
                        while (line != null)
                        {
                            line = rr.ReadLine();

                            playerDetails.Add(line);
                        }
                    }
                }
            );

        }


        public void loadHighScores(String levelNumber, IAsyncSaveDevice saveDevice)
        {
            try
            {
                // Level "3" maps to NeonPrime_HighScores3.dat. Any exception from the read is
                // swallowed, so callers see whatever playerDetails holds.
                string fileName = "NeonPrime_HighScores" + levelNumber + ".dat";
                readXboxFile(fileName, saveDevice);
            }
            catch { }
        }

        public void saveHighScores(String levelNumber, String playerName, int playerScore, IAsyncSaveDevice saveDevice)
        {
            List<String> newPlayerDetails = new List<string>();
            String details = "";

            string fileName = "NeonPrime_HighScores" + levelNumber + ".dat";
            readXboxFile(fileName, saveDevice);

            List<string> allNames = getPlayerNames();
            List<int> allScores = getPlayerScores();

            // Adds the score and name to the list
            for (int i = 0; i < playerDetails.Count -1; i++)
            {
                if (playerScore > allScores[i])
                {
                    allScores.Insert(i, playerScore);
                    allNames.Insert(i, playerName);
                    break;
                }
            }

            // restructures the data to be put into a file.
            for (int i = 0; i < playerDetails.Count -1 ; i++)
            {
                details = allNames[i] + ":" + allScores[i].ToString();
                newPlayerDetails.Add(details);
            }


            // Generates the file to save
            saveDevice.SaveAsync(containerName, fileName,
                delegate(Stream stream)
                {
                    using (StreamWriter writer = new StreamWriter(stream))
                    {
                        for (int i = 0; i < newPlayerDetails.Count; i++)
                        {
                            writer.WriteLine(newPlayerDetails[i]);
                        }
                    }
                }
            );

            // Blocks the calling thread for one second after the save is queued.
            Thread.Sleep(1000);
        }

        /*
         * getPlayerNames
         * This provides the high scores screen with the names in the order to be added
         */
        public List<string> getPlayerNames()
        {
            // Seperates the name and the score
            String[] playerDetail;
            List<String> names = new List<string>();

            for (int j = 0; j < playerDetails.Count - 1; j++)
            {

                // Each line needs a colon, and the text before the first one is the name.
                playerDetail = playerDetails[j].Split(':');

                names.Add(playerDetail[0]);

            }
            return names;
        }

        /*
         * getPlayerScores
         * This provides the high scores screen with the scores in the order to be added
         */
        public List<int> getPlayerScores()
        {
            // Seperates the name and the score
            String[] playerDetail;
            List<int> scores = new List<int>();

            for (int j = 0; j < playerDetails.Count - 1; j++)
            {

                playerDetail = playerDetails[j].Split(':');
                // Convert.ToInt32 throws if the part after the colon is not a whole number, and a
                // line without a colon throws on index 1.
                scores.Add(Convert.ToInt32(playerDetail[1]));

            }
            return scores;
        }
    }
}
