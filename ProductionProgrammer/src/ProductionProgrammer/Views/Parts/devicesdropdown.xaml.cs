/*
 * Specializes the generic drop-down base for DALI interface devices: a thin abstract subclass
 * fixes the item type, and DevicesDropDown hands the base its named XAML parts, its two
 * empty-state messages and a factory that wraps each device in a DevicesDropDownButton whose relay
 * command calls the supplied onClick.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using De.Rallenia.Dali.DaliBusAccessLibrary;
using ProductionProgrammer.ViewModels;

namespace ProductionProgrammer.Views.Parts
{
    public abstract class DropDown_implementing_DaliInterfaceDevices : DropDown_Base<DaliInterfaceDevice> { }

    public partial class DevicesDropDown : DropDown_implementing_DaliInterfaceDevices
    {
        protected override Border SelectedItemHolder => selectedItemHolder;
        protected override StackPanel ItemListPanel => itemListPanel;
        protected override Border ItemListBackground => itemListBackground;
        protected override Image IconClosedActive => iconClosedActive;
        protected override Image IconOpenActive => iconOpenActive;
        protected override string Text_NoItemsAvailable => "No DALI Interface Device connected.";
        protected override string Text_NoItemSelected => "No DALI Interface Device selected.";

        public DevicesDropDown()
        {
            InitializeComponent();
            // Runs after InitializeComponent because the overridden part properties return fields
            // that are only assigned once the XAML has been loaded.
            ToggleListVisibility();
        }

        protected override DropDownButton_Base<DaliInterfaceDevice> CreateDropDownButton(DaliInterfaceDevice item, Action<DaliInterfaceDevice> onClick)
        {
            return new DevicesDropDownButton() { Item = item, OnClickCommand = new RelayCommand<DaliInterfaceDevice>(onClick) };
        }
    }
}
