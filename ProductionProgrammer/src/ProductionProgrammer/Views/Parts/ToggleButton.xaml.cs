/*
 * Switch control whose left click runs the bound OnClickCommand and then moves the knob and its
 * icon to the other side. The side is kept in a plain field rather than a dependency property, so
 * it cannot be a binding target and raises no change notification.
 */
using ProductionProgrammer.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ProductionProgrammer.Views.Parts
{
    /// <summary>
    /// Interaktionslogik für ToggleButton.xaml
    /// </summary>
    public partial class ToggleButton : UserControl
    {
        public static readonly DependencyProperty OnClickCommandProperty =
                    DependencyProperty.Register(
                                                nameof(OnClickCommand),
                                                typeof(ICommand),
                                                typeof(ToggleButton));

        public ICommand OnClickCommand
        {
            get { return (ICommand)GetValue(OnClickCommandProperty); }
            set { SetValue(OnClickCommandProperty, value); }
        }

        /// <summary>
        /// Starts true, but the constructor doesn't apply it to the knob, so the first position is
        /// whatever InitializeComponent sets.
        /// </summary>
        private bool _isSwitchedRight = true;

        public bool IsSwitchedRight
        {
            get { return _isSwitchedRight; }
            set
            {
                Console.WriteLine("IsSwitchedRight is being set.");
                _isSwitchedRight = value;
                if (value)
                {
                    Knob.HorizontalAlignment = HorizontalAlignment.Right;
                    KnobIcon.HorizontalAlignment = HorizontalAlignment.Right;
                }
                else
                {
                    Knob.HorizontalAlignment = HorizontalAlignment.Left;
                    KnobIcon.HorizontalAlignment = HorizontalAlignment.Left;
                }
            }
        }

        public ToggleButton()
        {
            InitializeComponent();
        }

        public void OnLeftClick(object sender, MouseButtonEventArgs e)
        {
            Console.WriteLine("Clicked on ToggleButton.");
            // Without a bound command, a click neither runs anything nor flips the knob.
            if (OnClickCommand is not null)
            {
                OnClickCommand.Execute(null);
                // The knob flips after Execute returns, whether or not the command changed any
                // state.
                IsSwitchedRight = !IsSwitchedRight;
            }
        }
    }
}
