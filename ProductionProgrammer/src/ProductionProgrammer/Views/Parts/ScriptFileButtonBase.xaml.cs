/*
 * Base class for script-file buttons. The constructor copies display values from a
 * ScriptFileWrapper and sets the DataContext. A click selects the file through the file handler's
 * SetScriptFileCommand, and a double click opens it in the work tab. Subclasses implement
 * IsSelected on top of IsSelectedProperty. Both handlers expect a ViewModel_Main as DataContext
 * and throw otherwise.
 */
using LuxconfigFileSupport;
using ProductionProgrammer.ViewModels;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ProductionProgrammer.Views.Parts
{
    public abstract class ScriptFileButton_Base : UserControl
    {
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof(bool),
                                                                                                   typeof(ScriptFileButtonBig), new PropertyMetadata(false));

        /// <summary>
        ///     Clumsy HotfixField, to prevent Exception, disabling UserControls when hitting Reload.
        /// </summary>
        internal bool isProvenToExist = true;

        /// <summary>
        /// These are set only in the constructor and raise no change notifications.
        /// </summary>
        public string FileName { get; private set; }
        public string TargetDevice { get; private set; }
        public DateTime CreationTime { get; private set; }
        public string CreationTimeString { get; private set; }
        public string FullPath { get; private set; }
        public ImageSource ScriptPicture { get; private set; }
        public ScriptFileWrapper ScriptFileWrapper { get; private set; }

        public abstract bool IsSelected { get; set; }

        public ScriptFileButton_Base(ScriptFileWrapper fileWrapper, object dataContext)
        {
            ScriptFileWrapper = fileWrapper;
            FileName = fileWrapper.BeautifiedFileName;
            FullPath = fileWrapper.FullPath;
            TargetDevice = fileWrapper.TargetDevice;
            ScriptPicture = fileWrapper.ScriptPicture;

            // Without a creation time, CreationTime stays DateTime.MinValue and CreationTimeString
            // stays null.
            if (fileWrapper.CreationTime != null)
            {
                CreationTime = (DateTime)fileWrapper.CreationTime;
                CultureInfo culture = CultureInfo.CurrentCulture;
                // The "g" format gives a short date plus a short time in the user's current
                // culture.
                CreationTimeString = CreationTime.ToString("g", culture);
            }

            // Set in the base constructor, which runs before a subclass calls InitializeComponent,
            // so bindings see it from the start.
            this.DataContext = dataContext;
        }

        public void HandleClick(object sender, RoutedEventArgs e)
        {
            // The full path identifies the file to the command.
            if (this.DataContext is ViewModel_Main vm)
                vm.ViewModel_FileHandler.SetScriptFileCommand.Execute(FullPath);
            else if (DataContext == null)
                throw new Exception("DataContext is not " + nameof(ViewModel_Main) + ". DataContext is null");
            else
                throw new Exception("DataContext is not " + nameof(ViewModel_Main) + ". DataContext is " + DataContext.GetType().Name);
        }

        public void HandleDoubleClick(object sender, RoutedEventArgs e)
        {
            if (this.DataContext is ViewModel_Main vm)
            {
                // The switch happens only when the command allows it for this path.
                if (vm.SwitchToWorkTabCommand.CanExecute(FullPath))
                    vm.SwitchToWorkTabCommand.Execute(FullPath);
            }
            else
                throw new Exception("DataContext is not " + nameof(ViewModel_Main) + ". DataContext is " + (DataContext?.GetType().Name ?? "null"));
        }
    }
}
