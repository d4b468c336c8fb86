/*
 * Shows a script file as a large button and marks selection by setting its inner border to 2 units
 * thick, or 0 when not selected; the selection value itself is stored in IsSelectedProperty, which
 * this class does not declare.
 */
using LuxconfigFileSupport;
using System.Windows;
using System.Windows.Controls;

/// <summary>
/// Interaction logic for ScriptFileButtonBig.xaml
/// </summary>
namespace ProductionProgrammer.Views.Parts
{
    public partial class ScriptFileButtonBig : ScriptFileButton_Base
    {

        public override bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            // The border changes only when this setter runs; writing IsSelectedProperty through
            // SetValue or a binding skips it.
            set {
                SetValue(IsSelectedProperty, value);
                if (value)
                {
                    UpperBorder.BorderThickness = new Thickness(2);
                }
                else
                {
                    UpperBorder.BorderThickness = new Thickness(0);
                }
                }
        }




        public ScriptFileButtonBig(ScriptFileWrapper fileHelper, bool isSelected, object dataContext) : base(fileHelper, dataContext)
        {
            InitializeComponent();
            // Set after InitializeComponent, because UpperBorder is null until the markup is
            // loaded.
            IsSelected = isSelected;
        }
    }
}
