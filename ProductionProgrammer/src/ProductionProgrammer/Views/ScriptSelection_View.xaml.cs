/*
 * Keeps two parallel button panels, a wrap panel of big icons and a stack panel of list rows, in
 * step with the script files in the configured folder. UpdateScriptFilePanels runs on load, every
 * two seconds from a timer, and when the selected file or the folder changes. It flags every
 * existing button, marks those whose file is still present, adds buttons for new files and removes
 * whatever stayed flagged. The two toggle buttons only swap which panel is visible, so switching
 * views never rebuilds anything.
 */
using LuxconfigFileSupport;
using ProductionProgrammer.ViewModels;
using ProductionProgrammer.Views.Parts;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace ProductionProgrammer.Views
{
    public partial class ScriptSelection_View : UserControl
    {
        public ScriptSelection_View()
        {
            InitializeComponent();
            Loaded += OnLoaded;
            // The refresh timer starts in the constructor, independent of the Loaded check, and
            // ticks on the dispatcher thread, so it can touch the panels directly.
            InitializeTimer();
        }

        private void InitializeTimer()
        {
            DispatcherTimer dispatcherTimer = new DispatcherTimer();
            dispatcherTimer.Tick += DispatcherTimer_Tick;
            dispatcherTimer.Interval = TimeSpan.FromSeconds(2);
            dispatcherTimer.Start();
        }

        private void DispatcherTimer_Tick(object sender, EventArgs e)
        {
            UpdateScriptFilePanels();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Without a DataContext the change subscription and the first refresh are skipped, but
            // the two-second timer still refreshes later.
            if (this.DataContext == null)
            {
                return;
            }
            ViewModel_FileHandler.Instance.PropertyChanged -= ViewModel_PropertyChanged;
            ViewModel_FileHandler.Instance.PropertyChanged += ViewModel_PropertyChanged;
            UpdateScriptFilePanels();
        }

        private void OnBigIconsButton_Click(object sender, RoutedEventArgs e)
        {
            ScriptFilesWrapPanel.Visibility = Visibility.Visible;
            ScriptFilesStackPanel.Visibility = Visibility.Hidden;
        }

        private void OnListIconsButton_Click(object sender, RoutedEventArgs e)
        {
            ScriptFilesWrapPanel.Visibility = Visibility.Hidden;
            ScriptFilesStackPanel.Visibility = Visibility.Visible;
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ViewModel_FileHandler.SelectedScriptFileWrapper) ||
                e.PropertyName == nameof(ViewModel_FileHandler.ScriptFolder))
            {
                UpdateScriptFilePanels();
            }
        }

        private void UpdateScriptFilePanels() {
            string folder = ViewModel_FileHandler.Instance.ScriptFolder;

            // A missing folder, or one with no readable scripts, replaces every button in both
            // panels with a notice.
            if (!Directory.Exists(folder))
            {
                BuildEmptyFileList("The folder\n" + folder + "\ndoes not exist.");
                return;
            }

            string[] scriptFilePaths = GetAllScriptFilePaths(folder);
            List<ScriptFileWrapper> wrappers = GetAllFileWrappers(scriptFilePaths);
            if(wrappers.Count == 0)
            {
                BuildEmptyFileList("There are no suitable files in the folder\n" + folder + ".\nGo to Settings to select a different Folder.");
                return;
            }

            // After each iteration we check whether there are buttons that are not proven recent. 
            // Then we remove them.

            FlagAllButtons(ScriptFilesStackPanel);
            FlagAllButtons(ScriptFilesWrapPanel);

            // Check each wrapper and only create a new button if there isn't already one.
            foreach (ScriptFileWrapper wrapper in wrappers)
            {
                bool isSelected = ViewModel_FileHandler.Instance.IsSelected(wrapper.FullPath);

                // A matching button is kept and refreshed, and only a missing one is created, so
                // existing buttons keep their position and new files are appended at the end of
                // each panel.
                if (!IsButtonFoundAndMarkedInPanel(ScriptFilesStackPanel, wrapper))
                {
                    ScriptFileButtonLong buttonLong = new ScriptFileButtonLong(wrapper, isSelected, DataContext);
                    ScriptFilesStackPanel.Children.Add(buttonLong);
                }

                if (!IsButtonFoundAndMarkedInPanel(ScriptFilesWrapPanel, wrapper))
                {
                    ScriptFileButtonBig buttonBig = new ScriptFileButtonBig(wrapper, isSelected, DataContext);
                    ScriptFilesWrapPanel.Children.Add(buttonBig);
                }
            }

            RemoveAllFlaggedButtons(ScriptFilesStackPanel);
            RemoveAllFlaggedButtons(ScriptFilesWrapPanel);
        }

        private bool IsButtonFoundAndMarkedInPanel(Panel panel, ScriptFileWrapper wrapper)
        {
            // Besides finding the button, this sets its existence flag and updates its selection
            // state, so a selection change reaches buttons that already exist.
            bool isSelected = ViewModel_FileHandler.Instance.IsSelected(wrapper.FullPath);
            foreach (UIElement child in panel.Children) {
                if (child is ScriptFileButton_Base && (child as ScriptFileButton_Base).ScriptFileWrapper.IsEqualTo(wrapper)) {
                    (child as ScriptFileButton_Base).isProvenToExist = true;
                    (child as ScriptFileButton_Base).IsSelected = isSelected;
                    return true;
                }
            }
            return false;
        }

        private void FlagAllButtons(Panel panel)
        {
            foreach (UIElement child in panel.Children)
            {
                if (child is ScriptFileButton_Base)
                {
                    (child as ScriptFileButton_Base).isProvenToExist = false;
                }
            }
        }

        private void RemoveAllFlaggedButtons(Panel panel)
        {
            // Walking backwards keeps the remaining indexes valid while children are removed.
            for (int i = panel.Children.Count - 1; i >= 0; i--)
            {
                if (panel.Children[i] is ScriptFileButton_Base)
                {
                    ScriptFileButton_Base baseButton = panel.Children[i] as ScriptFileButton_Base;
                    if (!baseButton.isProvenToExist)
                    {
                        panel.Children.Remove(baseButton);
                    }
                }
                else {
                    // Any child that is not a script button, such as a notice from
                    // BuildEmptyFileList, is always removed, so the notice disappears once files
                    // appear.
                    panel.Children.Remove(panel.Children[i]);
                }
            }
        }

        private List<ScriptFileWrapper> GetAllFileWrappers(string[] filePaths){

            List<ScriptFileWrapper> wrappers = new List<ScriptFileWrapper>();
            foreach(string filePath in filePaths)
            {
                bool isSelected = ViewModel_FileHandler.Instance.IsSelected(filePath);
                try
                {
                    // Files that CreateFromFile cannot read are left out silently, so they get no
                    // button, and if none remain the folder counts as empty.
                    ScriptFileWrapper wrapper = ScriptFileWrapper.CreateFromFile(filePath);
                    wrappers.Add(wrapper);
                }
                catch (Exception) { }
            }
            return wrappers;
        }

        private void BuildEmptyFileList(string problemDescription) 
        {
            // Clearing both panels means the next successful refresh finds no buttons and creates
            // all of them anew.
            ScriptFilesWrapPanel.Children.Clear();
            ScriptFilesStackPanel.Children.Clear();

            EmptyIndicator emptyIndicator = new EmptyIndicator() 
            { 
                Text = problemDescription
            };
            // A WPF element can have only one parent, so each panel gets its own indicator
            // instance.
            EmptyIndicator emptyIndicator2 = new EmptyIndicator()
            {
                Text = problemDescription
            };

            ScriptFilesWrapPanel.Children.Add(emptyIndicator);
            ScriptFilesStackPanel.Children.Add(emptyIndicator2);
        }

        private string[] GetAllScriptFilePaths(string folder) {
            string[] cschappFilePaths = Directory.GetFiles(folder + "\\", "*.cs"); // throws if dir does not exist
            string[] luxconfigFilePaths = Directory.GetFiles(folder + "\\", "*.luxconfig"); // throws if dir does not exist
            // .cs files come before .luxconfig files, which sets the order in which new buttons
            // are added.
            return cschappFilePaths.Concat(luxconfigFilePaths).ToArray();
        }
    }
}
