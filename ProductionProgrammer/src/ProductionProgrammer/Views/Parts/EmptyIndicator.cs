using System.Windows;
using System.Windows.Controls;

namespace ProductionProgrammer.Views.Parts
{
    /// <summary>
    /// A notice in place of an empty list, e.g. a script folder without scripts.
    /// </summary>
    public class EmptyIndicator : TextBlock
    {
        public EmptyIndicator()
        {
            Margin = new Thickness(20);
            TextWrapping = TextWrapping.Wrap;
            HorizontalAlignment = HorizontalAlignment.Center;
        }
    }
}
