/*
 * Shows a label, an editable folder path and a browse button, each bound to a dependency property
 * a parent can set. Every keystroke in the box writes Path, which runs OnPathChanged to colour the
 * text gray when the folder exists and orange otherwise. The button only invokes the bound
 * OnButtonPress command.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ProductionProgrammer.Views.Parts
{
    /// <summary>
    /// Interaction logic for PathSelector_UserControl.xaml
    /// </summary>
    public partial class PathSelector_UserControl : UserControl
    {
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(PathSelector_UserControl), new PropertyMetadata(string.Empty));
        /// <summary>
        /// The null default never runs OnPathChanged, so the text keeps its markup colour until
        /// Path is first set.
        /// </summary>
        public static readonly DependencyProperty PathProperty =
            DependencyProperty.Register("Path", typeof(string), typeof(PathSelector_UserControl), new PropertyMetadata(null, OnPathChanged));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public string Path
        {
            get { return (string)GetValue(PathProperty); }
            set { SetValue(PathProperty, value); }
        }

        private static void OnPathChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is PathSelector_UserControl control)
            {
                // A null or empty path makes Directory.Exists return false, so it shows orange.
                if (System.IO.Directory.Exists(control.Path))
                {
                    // FindResource throws if TextGray_Strong is not among the application's
                    // resources.
                    control.PathTextBox.Foreground = (Brush)Application.Current.FindResource("TextGray_Strong");
                }
                else
                {
                    control.PathTextBox.Foreground = Brushes.Orange;
                }
            }
        }


        public static readonly DependencyProperty OnButtonPressProperty =
    DependencyProperty.Register("OnButtonPress", typeof(ICommand), typeof(PathSelector_UserControl));

        public ICommand OnButtonPress
        {
            get { return (ICommand)GetValue(OnButtonPressProperty); }
            set { SetValue(OnButtonPressProperty, value); }
        }


        public PathSelector_UserControl()
        {
            InitializeComponent();
        }
    }
}
