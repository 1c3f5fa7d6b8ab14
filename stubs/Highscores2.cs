// A small working replacement for the Highscores2 library that the Xbox game used. No registry
// serves that library. This stand-in keeps the game's high score table (its settings, challenge
// progress and freestyle tables are stored as entries of it) in a plain text file in a per-user
// data folder, one entry a line with tab-separated fields. The folder is named by the ELNENO_DATA
// environment variable, or else is ElneNo under the local application data folder. Only the
// members the game calls are here.

#region Using Statements

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;

#endregion

namespace Highscores2
{
    #region Highscore

    /// <summary>
    /// One entry of the table: who scored, in which game, and two numbers and a note whose
    /// meaning each game picks for itself.
    /// </summary>
    public class Highscore
    {
        public Highscore(DateTime date, string gamertag, string game, int score, int statistic, string note)
        {
            Date = date;
            Gamertag = gamertag;
            Game = game;
            Score = score;
            Statistic = statistic;
            Note = note;
        }

        public DateTime Date { get; private set; }
        public string Gamertag { get; private set; }
        public string Game { get; private set; }
        public int Score { get; private set; }
        public int Statistic { get; private set; }
        public string Note { get; private set; }
    }

    #endregion

    #region Timing

    /// <summary>
    /// The clock the entries are dated with.
    /// </summary>
    public static class Timing
    {
        /// <summary>
        /// The local time now, in ticks, ready for new DateTime(ticks).
        /// </summary>
        public static long NowTicks
        {
            get { return DateTime.Now.Ticks; }
        }
    }

    #endregion

    #region Events

    /// <summary>
    /// Carries the entry a high score event is about.
    /// </summary>
    public class HighscoreEventArgs : EventArgs
    {
        public HighscoreEventArgs(Highscore highscore)
        {
            Highscore = highscore;
        }

        public Highscore Highscore { get; private set; }
    }

    public delegate void HighscoreEventHandler(object sender, HighscoreEventArgs e);

    #endregion

    #region Storage

    /// <summary>
    /// The one high score table of the game, kept in memory and read from and written to a file.
    /// Every call finishes its work before it returns, and raises its events on the caller's
    /// thread before returning.
    /// </summary>
    public class Storage
    {
        #region Fields

        private const string FileName = "Highscores.txt";

        // Kept in the order the entries were added, so entries of equal score rank oldest first.
        private List<Highscore> table = new List<Highscore>();

        #endregion

        #region Events

        public event EventHandler HighscoresChanged;
        public event EventHandler LoadComplete;
        public event EventHandler SaveComplete;
        public event HighscoreEventHandler NewHighscoreFound;

        /// <summary>
        /// There is no storage device to pick on this machine, so the player is never asked and
        /// never refuses: this event is never raised.
        /// </summary>
        public event EventHandler UserRefusedStorage
        {
            add { }
            remove { }
        }

        #endregion

        #region Attach

        /// <summary>
        /// The storage given by Attach, or null before the first Attach.
        /// </summary>
        public static Storage Instance { get; private set; }

        /// <summary>
        /// Gives the one storage of the game, making it on the first call. The table stays empty
        /// until StartLoading. The one caller passes false as the flag; nothing shows another use
        /// of it, so it changes nothing here.
        /// </summary>
        public static Storage Attach(Game game, bool flag)
        {
            if (Instance == null)
                Instance = new Storage();
            return Instance;
        }

        #endregion

        #region Load and Save

        /// <summary>
        /// The folder named by ELNENO_DATA, or else ElneNo in the local application data folder.
        /// </summary>
        private static string FilePath
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("ELNENO_DATA");
                if (string.IsNullOrEmpty(folder))
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ElneNo");
                return Path.Combine(folder, FileName);
            }
        }

        /// <summary>
        /// Replaces the table with the entries in the file (none when there is no file yet) and
        /// raises LoadComplete. Returns false, raising nothing, when the file cannot be read.
        /// </summary>
        public bool StartLoading()
        {
            List<Highscore> loaded = new List<Highscore>();
            try
            {
                string path = FilePath;
                if (File.Exists(path))
                {
                    foreach (string line in File.ReadAllLines(path))
                    {
                        string[] fields = line.Split('\t');
                        loaded.Add(new Highscore(new DateTime(long.Parse(fields[0], CultureInfo.InvariantCulture)),
                                                 fields[1], fields[2],
                                                 int.Parse(fields[3], CultureInfo.InvariantCulture),
                                                 int.Parse(fields[4], CultureInfo.InvariantCulture),
                                                 fields[5]));
                    }
                }
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            table = loaded;

            if (LoadComplete != null)
                LoadComplete(this, EventArgs.Empty);
            return true;
        }

        /// <summary>
        /// Writes the whole table to the file and raises SaveComplete. The lines go to a temporary
        /// file first, which then takes the place of the old one, so a save cut short leaves the
        /// old file whole. Returns false, raising nothing, when the file cannot be written.
        /// </summary>
        public bool StartSaving()
        {
            string path = FilePath;
            string temporaryPath = path + ".tmp";
            List<string> lines = new List<string>();
            foreach (Highscore entry in table)
            {
                lines.Add(string.Join("\t",
                    entry.Date.Ticks.ToString(CultureInfo.InvariantCulture),
                    entry.Gamertag, entry.Game,
                    entry.Score.ToString(CultureInfo.InvariantCulture),
                    entry.Statistic.ToString(CultureInfo.InvariantCulture),
                    entry.Note));
            }
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllLines(temporaryPath, lines);
                File.Move(temporaryPath, path, true);
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }

            if (SaveComplete != null)
                SaveComplete(this, EventArgs.Empty);
            return true;
        }

        /// <summary>
        /// On the Xbox this asked the player to choose a storage device again. This machine has
        /// no device to choose, so there is nothing to ask.
        /// </summary>
        public void ReselectStorage()
        {
        }

        #endregion

        #region Table

        /// <summary>
        /// Adds the entry to the table beside those already there, raising HighscoresChanged, and
        /// NewHighscoreFound when no other entry of its game scores as high. It is written to the
        /// file by the next StartSaving. Every caller passes false as the flag and expects the
        /// entry kept as a new one; nothing shows another use of it, so it changes nothing here.
        /// </summary>
        public void AddHighscore(Highscore highscore, bool flag)
        {
            bool best = !table.Any(entry => entry.Game == highscore.Game && entry.Score >= highscore.Score);
            table.Add(highscore);

            if (HighscoresChanged != null)
                HighscoresChanged(this, EventArgs.Empty);
            if (best && NewHighscoreFound != null)
                NewHighscoreFound(this, new HighscoreEventArgs(highscore));
        }

        /// <summary>
        /// Gives the entries of the game, only the gamertag's when one is given, best score first
        /// (equal scores oldest first), at most maxCount of them. The entries are the ones added,
        /// not copies. Every caller passes null for the third and fourth arguments, which are
        /// not used.
        /// </summary>
        public Highscore[] QueryHighscores(string gamertag, string game, object unusedA, object unusedB, int maxCount)
        {
            return table.Where(entry => entry.Game == game && (gamertag == null || entry.Gamertag == gamertag))
                        .OrderByDescending(entry => entry.Score)
                        .Take(maxCount)
                        .ToArray();
        }

        /// <summary>
        /// Removes the gamertag's entries of the game, raising HighscoresChanged, and saves the
        /// table, so the removal holds after a restart.
        /// </summary>
        public void DeletePlayerSaves(string gamertag, string game)
        {
            if (table.RemoveAll(entry => entry.Gamertag == gamertag && entry.Game == game) == 0)
                return;

            if (HighscoresChanged != null)
                HighscoresChanged(this, EventArgs.Empty);
            StartSaving();
        }

        #endregion
    }

    #endregion
}
