/*
 * Holds and loads saved progress. SaveAccess keeps the active level for three difficulties, a
 * HighScore holding seven ten-entry score tables, and a ten-entry total table. SaveAccessReader
 * and HighScoreReader rebuild these from compiled content through XNA's ContentTypeReader, and
 * their order of Int32 reads fixes the stored layout: three level numbers, the nested HighScore
 * object, then ten totals. Both readers always build new objects and ignore any existing instance.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace TaldaDexLibrary
{
    public class SaveAccess
    {
        /// <summary>
        /// These start at 0 until a reader or caller sets them; nothing here limits their range.
        /// </summary>
        int activeEasyLevel = 0;
        int activeNormalLevel = 0;
        int activeHardLevel = 0;

        HighScore highscores;
        int[] totalHighscore;

        public int ActiveEasyLevel
        {
            get { return activeEasyLevel; }
            set { activeEasyLevel = value; }
        }

        public int ActiveNormalLevel
        {
            get { return activeNormalLevel; }
            set { activeNormalLevel = value; }
        }

        public int ActiveHardLevel
        {
            get { return activeHardLevel; }
            set { activeHardLevel = value; }
        }

        public HighScore Highscores
        {
            get { return highscores; }
            set { highscores = value; }
        }

        public int[] TotalHighscore
        {
            get { return totalHighscore; }
            set { totalHighscore = value; }
        }

        /// <summary>
        /// Starts with an empty HighScore and ten zeroed totals, so a fresh save is usable without
        /// loading. SaveAccessReader replaces both.
        /// </summary>
        public SaveAccess()
        {
            highscores = new HighScore();
            totalHighscore = new int[10];

        }
    }

    /// <summary>
    /// One score table per level, each created here with ten zeros. The size of ten matches the
    /// count HighScoreReader reads back.
    /// </summary>
    public class HighScore
    {
        int[] level1Scores;
        int[] level2Scores;
        int[] level3Scores;
        int[] level4Scores;
        int[] level5Scores;
        int[] level6Scores;
        int[] level7Scores;


        public int[] level1
        {
            get { return level1Scores; }
            set { level1Scores = value; }
        }

        public int[] level2
        {
            get { return level2Scores; }
            set { level2Scores = value; }
        }

        public int[] level3
        {
            get { return level3Scores; }
            set { level3Scores = value; }
        }

        public int[] level4
        {
            get { return level4Scores; }
            set { level4Scores = value; }
        }

        public int[] level5
        {
            get { return level5Scores; }
            set { level5Scores = value; }
        }

        public int[] level6
        {
            get { return level6Scores; }
            set { level6Scores = value; }
        }

        public int[] level7
        {
            get { return level7Scores; }
            set { level7Scores = value; }
        }

        public HighScore()
        {
            level1 = new int[10];
            level2 = new int[10];
            level3 = new int[10];
            level4 = new int[10];
            level5 = new int[10];
            level6 = new int[10];
            level7 = new int[10];

        }
    }

    public class SaveAccessReader : ContentTypeReader<SaveAccess>
    {
        /// <summary>
        /// Because existingInstance is ignored, every read returns a new object. The three level
        /// numbers must be read first, in Easy, Normal, Hard order, to line up with the stored
        /// data.
        /// </summary>
        protected override SaveAccess Read(ContentReader input, SaveAccess existingInstance)
        {
            SaveAccess saveAccess = new SaveAccess();


            saveAccess.ActiveEasyLevel = input.ReadInt32();
            saveAccess.ActiveNormalLevel = input.ReadInt32();
            saveAccess.ActiveHardLevel = input.ReadInt32();

            // Reads a nested object through the content pipeline. With HighScoreReader this
            // consumes seventy Int32 values before the ten totals that follow.
            saveAccess.Highscores = input.ReadObject<HighScore>();

            // Replaces the constructor's array. Exactly ten totals are read, matching the size the
            // constructor uses.
            saveAccess.TotalHighscore = new int[10];
            for (int i = 0; i < 10; i++)
            {
                saveAccess.TotalHighscore[i] = input.ReadInt32();
            }

            return saveAccess;
        }
    }

    public class HighScoreReader : ContentTypeReader<HighScore>
    {
        /// <summary>
        /// Reads seventy Int32 values in a fixed order, ten for each level from level1 through
        /// level7. Changing either the order or the count shifts every later table.
        /// </summary>
        protected override HighScore Read(ContentReader input, HighScore existingInstance)
        {
            HighScore highScore = new HighScore();

            // Overwrites the array the HighScore constructor has already allocated.
            highScore.level1 = new int[10];
            
            for (int i = 0; i < 10; i++)
            {
                highScore.level1[i] = input.ReadInt32();
            }

            highScore.level2 = new int[10];
            for (int i = 0; i < 10; i++)
            {
                highScore.level2[i] = input.ReadInt32();
            }

            highScore.level3 = new int[10];
            for (int i = 0; i < 10; i++)
            {
                highScore.level3[i] = input.ReadInt32();
            }

            highScore.level4 = new int[10];
            for (int i = 0; i < 10; i++)
            {
                highScore.level4[i] = input.ReadInt32();
            }

            highScore.level5 = new int[10];
            for (int i = 0; i < 10; i++)
            {
                highScore.level5[i] = input.ReadInt32();
            }

            highScore.level6 = new int[10];
            for (int i = 0; i < 10; i++)
            {
                highScore.level6[i] = input.ReadInt32();
            }

            highScore.level7 = new int[10];
            for (int i = 0; i < 10; i++)
            {
                highScore.level7[i] = input.ReadInt32();
            }

            return highScore;
        }
    }
}
