/*
 * Buttons for the items of a drop-down. Assigning Item fills the button's Content through the
 * subclass's ItemText. A click first runs the normal button click and then hands Item to
 * OnClickCommand.
 */
using System.Windows.Controls;
using System.Windows.Input;
using De.Rallenia.Dali.DaliBusAccessLibrary;

namespace ProductionProgrammer.Views.Parts
{
    /// <summary>
    /// One item of a drop-down's list; a click hands the item to OnClickCommand.
    /// </summary>
    public abstract class DropDownButton_Base<T> : Button
    {
        private T _item;
        public T Item
        {
            get => _item;
            set
            {
                _item = value;
                // The text is set only when Item is assigned, so later changes inside the same
                // item object do not update it.
                Content = ItemText(value);
            }
        }

        public ICommand OnClickCommand { get; set; }

        protected abstract string ItemText(T item);

        protected override void OnClick()
        {
            base.OnClick();
            // Without a command, the click does nothing more than a plain button's click.
            OnClickCommand?.Execute(Item);
        }
    }

    public class DevicesDropDownButton : DropDownButton_Base<DaliInterfaceDevice>
    {
        protected override string ItemText(DaliInterfaceDevice device)
        {
            return $"{DaliBusAccess.GetInterfaceNameByType(device.Type)}, serial number {device.SerialNumber} (port {device.Port})";
        }
    }

    public class TextDropDownButton : DropDownButton_Base<string>
    {
        protected override string ItemText(string item) => item;
    }
}
