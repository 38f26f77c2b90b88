/*
 * Appends timestamped messages to one text log per day under the application's startup folder, and
 * appends timestamped, indented messages to WinForms text boxes. The public writeLogFile overloads
 * write at once while no background writer is alive. If that write throws, or a writer is already
 * alive, the entry joins the errors queue, and writeError drains the queue oldest first on its own
 * thread so entries keep their order. Every check of the writer thread and every queue change
 * happens under the lock on errors. useLogFiles gates all file output, and eraseLogFilesOlderThen
 * removes old daily files by the date in their names.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace WebM
{
    public class LogFile
    {
        /// <summary>
        /// One queued log entry. Its time is captured when it is queued, so a late write still
        /// carries the moment it was logged.
        /// </summary>
        private struct error
        {
            public string message;
            public string messageType;
            public DateTime time;

            public error(string message, string messageType, DateTime time)
            {
                this.message = message;
                this.messageType = messageType;
                this.time = time;
            }
        }

        /// <summary>
        /// The background writer running writeError. It is null once that writer has found the
        /// queue empty, and a finished thread also counts as not running.
        /// </summary>
        private static Thread errorThread;
        /// <summary>
        /// Pending writes, oldest first. Callers add to this list while writeError may be removing
        /// from it on another thread; both take its lock.
        /// </summary>
        private static List<error> errors = new List<error>();

        /// <summary>
        /// The private writers check this again, so clearing it while entries are queued makes
        /// writeError discard them without writing.
        /// </summary>
        public static bool useLogFiles;
        public static int eraseLogFilesOlder;

        private static string logDirectory()
        {
            return Application.StartupPath + "\\Log Files";
        }

        private static void ensureLogDirectory()
        {
            if (!Directory.Exists(logDirectory()))
                Directory.CreateDirectory(logDirectory());
        }

        /// <summary>
        /// Pads to two digits: 7 gives "07", while 12 stays "12".
        /// </summary>
        private static string formatTimeComponent(int comp)
        {
            if (comp < 10)
                return "0" + comp.ToString();
            return comp.ToString();
        }

        private static string getTime()
        {
            return getTime(DateTime.Now);
        }

        /// <summary>
        /// Fixed 24-hour HH:mm:ss of eight characters; 9:05:03 gives "09:05:03".
        /// </summary>
        private static string getTime(DateTime time)
        {
            return formatTimeComponent(time.Hour) + ":" + formatTimeComponent(time.Minute) + ":" + formatTimeComponent(time.Second);
        }

        private static bool isErrorThreadRunning()
        {
            return errorThread != null && errorThread.IsAlive;
        }

        /// <summary>
        /// Adds the entry and starts a writer unless one is alive, both under the lock so that two
        /// callers cannot start two writers.
        /// </summary>
        private static void queueError(string message, string messageType)
        {
            lock (errors)
            {
                errors.Add(new LogFile.error(message, messageType, DateTime.Now));
                if (errorThread == null || !errorThread.IsAlive)
                {
                    errorThread = new Thread(new ThreadStart(writeError));
                    errorThread.Start();
                }
            }
        }

        /// <summary>
        /// Writes straight to the file only when no writer is alive; otherwise the entry goes
        /// behind the pending ones so the file keeps call order. The direct write runs inside the
        /// lock, so writeError cannot start draining meanwhile. If the write throws, for example
        /// while the file is held open elsewhere, the entry is queued and retried on the background
        /// thread. Empty messages are dropped.
        /// </summary>
        public static void writeLogFile(string message, string messageType)
        {
            if (useLogFiles && message.Length != 0)
            {
                ensureLogDirectory();
                try
                {
                    lock (errors)
                        if (isErrorThreadRunning())
                            errors.Add(new LogFile.error(message, messageType, DateTime.Now));
                        else
                            writeLogFile(message, messageType, DateTime.Now);
                }
                catch
                {
                    queueError(message, messageType);
                }
            }
        }

        /// <summary>
        /// Follows the typed overload's flow but queues with an empty type, which writeError writes
        /// in the one-line format.
        /// </summary>
        public static void writeLogFile(string message)
        {
            if (useLogFiles && message.Length != 0)
            {
                ensureLogDirectory();
                try
                {
                    lock (errors)
                        if (isErrorThreadRunning())
                            errors.Add(new LogFile.error(message, "", DateTime.Now));
                        else
                            writeLogFile(message, DateTime.Now);
                }
                catch
                {
                    queueError(message, "");
                }
            }
        }

        /// <summary>
        /// Logs the exception's message plus, when present, the inner exception's message on a
        /// second line; deeper inner exceptions are left out.
        /// </summary>
        public static void writeLogFile(Exception error, string messageType)
        {
            if (useLogFiles && error != null)
            {
                ensureLogDirectory();
                string text = error.Message;
                if (error.InnerException != null)
                    text = text + Environment.NewLine + error.InnerException.Message;

                try
                {
                    lock (errors)
                        if (isErrorThreadRunning())
                            errors.Add(new LogFile.error(text, messageType, DateTime.Now));
                        else
                            writeLogFile(text, messageType, DateTime.Now);
                }
                catch
                {
                    queueError(text, messageType);
                }
            }
        }

        public static void writeLogFile(Exception error)
        {
            if (useLogFiles && error != null)
            {
                ensureLogDirectory();
                string text = error.Message;
                if (error.InnerException != null)
                    text = text + Environment.NewLine + error.InnerException.Message;

                try
                {
                    lock (errors)
                        if (isErrorThreadRunning())
                            errors.Add(new LogFile.error(text, "", DateTime.Now));
                        else
                            writeLogFile(text, DateTime.Now);
                }
                catch
                {
                    queueError(text, "");
                }
            }
        }

        /// <summary>
        /// Adds a header line of time and type, then indents each message line by time.Length + 1
        /// spaces, nine for HH:mm:ss, to line up under the type in a fixed-width font. Each line
        /// starts with a newline, so the first entry in an empty box leaves a blank first line.
        /// </summary>
        public static void writeTextBox(string message, string messageType, TextBox tb)
        {
            if (message.Length != 0)
            {
                string[] lines = message.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                string time = getTime();

                tb.Text = tb.Text + Environment.NewLine + time + " " + messageType;
                for (int i = 0; i < lines.Length; i++)
                    tb.Text = tb.Text + Environment.NewLine + new string(' ', time.Length + 1) + lines[i];

                // Moves the caret to the end and scrolls so the newest line is visible.
                if (tb.SelectionStart != tb.Text.Length)
                {
                    tb.SelectionStart = tb.Text.Length;
                    tb.ScrollToCaret();
                }
            }
        }

        public static void writeTextBox(string message, TextBox tb)
        {
            if (message.Length != 0)
            {
                string[] lines = message.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                string time = getTime();

                SizeF timeSize;
                SizeF spaceSize;
                using (Graphics graphics = tb.CreateGraphics())
                {
                    timeSize = graphics.MeasureString(time, tb.Font);
                    spaceSize = graphics.MeasureString(" ", tb.Font);
                }
                // In a proportional font a digit is wider than a space, so the indent is the
                // time's drawn width divided by a space's width: 48 px over 4 px gives 12 spaces,
                // plus the one written after the time.
                string indent = new string(' ', (int)Math.Round((double)timeSize.Width / (double)spaceSize.Width));

                tb.Text = tb.Text + Environment.NewLine + time + " " + lines[0];
                for (int i = 1; i < lines.Length; i++)
                    tb.Text = tb.Text + Environment.NewLine + indent + " " + lines[i];

                if (tb.SelectionStart != tb.Text.Length)
                {
                    tb.SelectionStart = tb.Text.Length;
                    tb.ScrollToCaret();
                }
            }
        }

        /// <summary>
        /// The text box shows message while the log file gets messageLog, so the two can differ.
        /// </summary>
        public static void writeToTextBoxAndLogFile(string messageLog, string message, TextBox tb)
        {
            writeTextBox(message, tb);
            writeLogFile(messageLog);
        }

        public static void writeToTextBoxAndLogFile(string messageLog, string messageTypeLog, string message, TextBox tb)
        {
            writeTextBox(message, tb);
            writeLogFile(messageLog, messageTypeLog);
        }

        /// <summary>
        /// Deletes each "Log *.txt" file whose name date plus days falls on today or earlier. With
        /// days = 7, a file named for a day seven or more days back is removed. eraseLogFilesOlder
        /// only enables the pass, and days sets the age. Returns how many files were deleted.
        /// </summary>
        public static int eraseLogFilesOlderThen(int days)
        {
            int erased = 0;
            if (useLogFiles && eraseLogFilesOlder > 0)
            {
                if (Directory.Exists(logDirectory()))
                {
                    foreach (string file in Directory.GetFiles(logDirectory(), "Log *.txt"))
                    {
                        // Strips "Log " and splits the rest into day, month and year, the order
                        // currentLogFilePath writes them in, so every matching name must have that
                        // form.
                        string date = Path.GetFileNameWithoutExtension(file).Substring(4);
                        string[] parts = date.Split(new char[] { '.' });
                        DateTime fileDate = new DateTime(Convert.ToInt32(parts[2]), Convert.ToInt32(parts[1]), Convert.ToInt32(parts[0]));
                        fileDate = fileDate.AddDays(days);
                        if (fileDate.CompareTo(DateTime.Today) <= 0)
                        {
                            File.Delete(file);
                            erased++;
                        }
                    }
                }
            }
            return erased;
        }

        /// <summary>
        /// One file per calendar day, named "Log d.M.yyyy.txt" with day and month not zero-padded.
        /// </summary>
        public static string currentLogFilePath()
        {
            return Application.StartupPath + "\\Log Files\\Log " + DateTime.Today.Day + "." + DateTime.Today.Month + "." + DateTime.Today.Year + ".txt";
        }

        /// <summary>
        /// Runs on errorThread. It picks the one-line format for an empty type and the two-line
        /// format otherwise, and it removes an entry only after its write returns.
        /// </summary>
        private static void writeError()
        {
            // Retries the head entry until it succeeds. A write that keeps failing keeps the loop
            // spinning and blocks every later entry. The thread stops being the running one in the
            // same lock that finds the queue empty, so an entry added meanwhile is written at once.
            while (true)
            {
                lock (errors)
                    if (errors.Count == 0)
                    {
                        errorThread = null;
                        break;
                    }
                try
                {
                    if (errors[0].messageType == "")
                        writeLogFile(errors[0].message, errors[0].time);
                    else
                        writeLogFile(errors[0].message, errors[0].messageType, errors[0].time);
                    lock (errors)
                        errors.RemoveAt(0);
                }
                catch { }
            }
            Thread.CurrentThread.Abort();
        }

        /// <summary>
        /// Writes a header line of time and type, then the message on the next line after nine
        /// spaces, the time's width plus one. Further lines inside the message are not indented.
        /// The time is the entry's, not the current one.
        /// </summary>
        private static void writeLogFile(string message, string messageType, DateTime time)
        {
            if (useLogFiles && message.Length != 0)
            {
                ensureLogDirectory();
                using (StreamWriter writer = File.AppendText(currentLogFilePath()))
                {
                    writer.WriteLine("{0} {1}", getTime(time), messageType);
                    writer.Write("         {0}", message);
                    writer.WriteLine();
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Writes the time and the message on one line.
        /// </summary>
        private static void writeLogFile(string message, DateTime time)
        {
            if (useLogFiles && message.Length != 0)
            {
                ensureLogDirectory();
                using (StreamWriter writer = File.AppendText(currentLogFilePath()))
                {
                    writer.WriteLine("{0} {1}", getTime(time), message);
                    writer.Close();
                }
            }
        }
    }
}
