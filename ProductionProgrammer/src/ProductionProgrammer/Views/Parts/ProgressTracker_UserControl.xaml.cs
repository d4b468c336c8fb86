/*
 * Draws the script progress as a bar whose width is proportional to StepsDone over StepsTotal of
 * the progress view model, which it reaches through the DataContext, a ViewModel_Main. It
 * subscribes to that view model's PropertyChanged on Loaded and unsubscribes on Unloaded. It
 * redraws only when one of the two step counts changes.
 */
using ProductionProgrammer.ViewModels;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace ProductionProgrammer.Views.Parts
{
    /// <summary>
    /// Interaktionslogik für ProgressTracker_UserControl.xaml
    /// </summary>
    public partial class ProgressTracker_UserControl : UserControl
    {
        private ViewModel_ProgressTracker progressTracker_vm;

        public ProgressTracker_UserControl()
        {
            InitializeComponent();
            this.Loaded += OnLoaded;
            this.Unloaded += OnUnloaded;
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (progressTracker_vm != null)
            {
                progressTracker_vm.PropertyChanged -= ViewModel_PropertyChanged;
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The casts throw InvalidCastException if the DataContext is of another type.
            if (this.DataContext != null
                && ((ViewModel_Main)this.DataContext).ViewModel_Work != null)
            {
                progressTracker_vm = ((ViewModel_Main)this.DataContext).ViewModel_Work.ScriptOutput.Progress;
                // Removing the handler before adding it keeps a single subscription when Loaded
                // fires again.
                progressTracker_vm.PropertyChanged -= ViewModel_PropertyChanged;
                progressTracker_vm.PropertyChanged += ViewModel_PropertyChanged;
            }
            // Resets the bar to empty on every load, even if the view model already reports
            // progress.
            PaintSteps(0, 0);
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "StepsDone" || e.PropertyName == "StepsTotal")
            {
                PaintSteps(progressTracker_vm.StepsDone, progressTracker_vm.StepsTotal);
            }
        }

        private void PaintSteps(uint stepsDone, uint stepsTotal)
        {
            PaintProgressBar(stepsDone, stepsTotal);
        }

        private void PaintProgressBar(uint stepsDone, uint stepsTotal)
        {
            // StepsDone above StepsTotal is clamped to a full bar: 7 of 5 becomes 7 of 7.
            stepsTotal = Math.Max(stepsDone, stepsTotal);
            double width = 510;

            // Prevents the 0/0 division, which would give NaN.
            if (stepsTotal == 0)
            {
                ProgressBar.Width = 0;
                return;
            }

            // 510 is the full width; 3 of 12 steps gives 510 * 3 / 12 = 127.5.
            ProgressBar.Width = (width * stepsDone) / (double)stepsTotal;
        }

        private FrameworkElement CreateBox(Brush brush)
        {
            double height = 20, width = 20;
            Thickness margin = new Thickness(2, 2, 2, 2);
            return new Rectangle { Height = height, Width = width, Fill = brush, Margin = margin };
        }
    }
}
