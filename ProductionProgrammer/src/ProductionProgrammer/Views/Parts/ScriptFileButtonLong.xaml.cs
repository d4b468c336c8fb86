/*
 * Long-layout script-file button that shows the selected state as a 2-unit border on UpperBorder.
 */
using LuxconfigFileSupport;
using ProductionProgrammer.ViewModels;
using System.Windows;

namespace ProductionProgrammer.Views.Parts
{
    /// <summary>
    /// Interaktionslogik für ScriptFileButtonLong.xaml
    /// </summary>
    public partial class ScriptFileButtonLong : ScriptFileButton_Base
    {
        public override bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set
            {
                SetValue(IsSelectedProperty, value);
                // Only assignments through this property update the border; a binding or SetValue
                // on IsSelectedProperty changes the value without running this code.
                if (value)
                    UpperBorder.BorderThickness = new Thickness(2);
                else
                    UpperBorder.BorderThickness = new Thickness(0);
            }
        }

        public ScriptFileButtonLong(ScriptFileWrapper fileHelper, bool isSelected, object dataContext)
            : base(fileHelper, dataContext)
        {
            // Must run before IsSelected is set, since the setter uses UpperBorder.
            InitializeComponent();
            IsSelected = isSelected;
        }
    }
}
