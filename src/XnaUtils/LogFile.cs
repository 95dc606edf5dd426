using System;
using System.IO;

namespace XnaUtils
{
    /// <summary>
    /// Writes a log file through one stream. Dispose releases the handles, and calling it twice
    /// does nothing more.
    /// </summary>
    public class LogFile : IDisposable
    {
        // Attributes of the Writing Component
        FileStream recordFile;
        StreamWriter recordWrite;

        public LogFile(string filename)
        {
            // FileMode.Create truncates any existing file of the same name.
            recordFile = new FileStream(filename, FileMode.Create);
            recordWrite = new StreamWriter(recordFile);
        }

        public LogFile(string filename, FileMode mode)
        {
            recordFile = new FileStream(filename, mode);
            recordWrite = new StreamWriter(recordFile);
        }

        /// <summary>
        /// Writes a string value to the file.
        /// </summary>
        /// <param name="s"></param>
        public void Write(string s)
        {
            recordWrite.Write(s);
        }

        /// <summary>
        ///  Writes an array of floats as a comma separated line
        ///  in the file.  We also ended each with a comma to
        ///  simplify code to read the values back in.
        /// </summary>
        /// <param name="arr"></param>
        public void Write(float[] arr)
        {
            // Each value is followed by a comma, including the last, and no line break is added.
            // Callers end rows with WriteLine.
            foreach (float ent in arr)
            {
                recordWrite.Write(ent);
                recordWrite.Write(',');
            }
        }

        /// <summary>
        /// Writes a string to the file.
        /// </summary>
        /// <param name="s"></param>
        public void WriteLine(string s)
        {
            recordWrite.WriteLine(s);
        }

        /// <summary>
        /// Forces the recorded output to be written to the file.  This
        /// needs to be done in order to access the file before it is
        /// closed.
        /// </summary>
        public void Flush()
        {
            recordWrite.Flush();
            recordFile.Flush();
        }

        /// <summary>
        /// Properly cleans up the file handles and reference objects
        /// such that the file can be reopened.
        /// </summary>
        public void Dispose()
        {
            if (recordWrite != null)
            {
                recordWrite.Dispose();
            }
            if (recordFile != null)
            {
                recordFile.Dispose();
            }
            // Clearing the fields makes a second Dispose a no-op. Any write after Dispose throws a
            // NullReferenceException.
            recordWrite = null;
            recordFile = null;
        }


        public static void AutoCreateDirectory(string dir)
        {
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
        }
        public static string DateToString(DateTime date)
        {
            // Second resolution only, so two GetLogFileName calls within the same second give the
            // same name, and Create would overwrite the earlier file.
            return date.ToString("yyyy_MM_dd_HH_mm_ss");
        }
        public static string GetLogFileName(string prefix)
        {
            return string.Format("{0}_{1}.csv", prefix, DateToString(DateTime.Now));
        }

    }
}
