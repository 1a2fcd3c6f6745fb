/*
 * Stores one high-score string in a file in the application's isolated storage. ReadHighScore
 * loads the file's first line into the shared static _highestScore and returns it.
 * WriteOutHighScore writes that same static field back and replaces the file. The two methods
 * share data only through that field, so callers set or read it between calls.
 */
using System.IO;
using System.IO.IsolatedStorage;
using Loopy;

namespace Loopy.Data
{
    public class HighScore
    {
        public static readonly string _fileName = "Loopy_highscore.txt";
        public static string _highestScore = null;

        public static void WriteOutHighScore()
        {
            using (IsolatedStorageFile myStore = IsolatedStorageFile.GetUserStoreForApplication())
            using (IsolatedStorageFileStream myStream = new IsolatedStorageFileStream(_fileName, FileMode.Create, myStore))
            using (StreamWriter outfile = new StreamWriter(myStream))
            {
                // Writes whatever the static field holds at the time of the call. Nothing here
                // reads the file first.
                outfile.WriteLine(_highestScore);
            }
        }

        public static string ReadHighScore()
        {
            using (IsolatedStorageFile myStore = IsolatedStorageFile.GetUserStoreForApplication())
            using (IsolatedStorageFileStream myStream = new IsolatedStorageFileStream(_fileName, FileMode.OpenOrCreate, myStore))
            using (StreamReader infile = new StreamReader(myStream))
            {
                string input = infile.ReadLine();
                if (input != null)
                {
                    _highestScore = input;
                }
                else
                {
                    // A missing or empty file falls back to a default display value.
                    _highestScore = "100,000,000";
                }

                return _highestScore;
            }
        }
    }
}
