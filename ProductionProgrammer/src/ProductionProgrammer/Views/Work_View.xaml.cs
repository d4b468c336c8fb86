/*
 * Shows the running script log in a read-only text box that follows new output. Log entries arrive
 * from another thread, are moved onto the UI thread and appended, and the box is cut to roughly
 * its newer half once the running character count passes the cap. The constructor subscribes to
 * the shared view-model singletons, so output reaches the view from the moment it is created.
 */
using ProductionProgrammer.ViewModels;
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace ProductionProgrammer.Views
{
    public partial class Work_View : UserControl
    {
        int logLength = 0;
        int logLengthMax = 200000;

        public Work_View()
        {
            InitializeComponent();
            ViewModel_Work.Instance.ScriptOutput.NewLogEntryForUI += AppendLogToTextBox;
            ViewModel_Work.Instance.ScriptInput.PropertyChanged += ViewModel_PropertyChanged;
            ViewModel_Interfaces.Instance.PropertyChanged += ViewModel_PropertyChanged;
        }

        /// <summary>
        /// Handles both nested scroll viewers. Jumping to the bottom only when the content height
        /// grew keeps any position the user scrolled to while no new text arrives.
        /// </summary>
        private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Only scroll to end if height of content changed.
            if (e.ExtentHeightChange != 0)
            {
                (sender as ScrollViewer).ScrollToVerticalOffset((sender as ScrollViewer).ExtentHeight);
            }
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        // This function is called from another thread. Unfortunately the UI is still owned by the main thread.
        // We will delegate it's functionality to the main thread using the Dispatcher.
        private void AppendLogToTextBox(string text)
        {
            // Invoke is synchronous, so the calling thread waits until the text has been appended.
            this.Dispatcher.Invoke(() =>
            {
                logLength += text.Length;
                if (logLength > logLengthMax)
                {
                    ShortenLog();
                }
                LogTextBox.AppendText(text);
                LogTextBox.ScrollToEnd();
            });
        }

        private void ShortenLog()
        {
            string header = "\nNote: Older messages have been cut to ensure a responsive UI. If you need to access older messages, please check the log-files.\n\n";
            // E.g. at 200,100 characters this keeps everything from index 100,000, then drops text
            // up to the first newline so the log starts on a whole line.
            string body = LogTextBox.Text.Substring(logLengthMax / 2);
            int nextAfterChar = body.IndexOf('\n');
            if (nextAfterChar != -1)
            {
                body = body.Substring(nextAfterChar + 1);
            }

            LogTextBox.Text = header + body;
            logLength = LogTextBox.Text.Length;
        }
    }
}
