/*
 * A string-item drop-down that gives the shared base its named XAML parts and builds a
 * TextDropDownButton for each string, whose relay command forwards the click to the supplied
 * onClick.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ProductionProgrammer.Views.Parts 
{
    public partial class TextDropDown : DropDown_implementing_Strings
    {
        protected override Border SelectedItemHolder => selectedItemHolder;
        protected override StackPanel ItemListPanel => itemListPanel;
        protected override Border ItemListBackground => itemListBackground;
        protected override Image IconClosedActive => iconClosedActive;
        protected override Image IconOpenActive => iconOpenActive;

        public TextDropDown()
        {
            InitializeComponent();
            // Called after InitializeComponent so the part properties above return loaded
            // elements.
            ToggleListVisibility();
        }

        protected override DropDownButton_Base<string> CreateDropDownButton(string item, Action<string> onClick)
        {
            return new TextDropDownButton() { Item = item, OnClickCommand = new ViewModels.RelayCommand<string>(onClick) };
        }
    }
}
