/*
 * A drop-down whose subclass supplies the visual elements and the button factory. Any change of
 * Items or SelectedItem, and any change the items collection reports, rebuilds both the list panel
 * and the holder through UpdateItems. The buttons in the list call Select, which sets SelectedItem
 * and closes the list. The holder's button only toggles the list open or closed.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ProductionProgrammer.Views.Parts
{
    /// <summary>
    /// A drop-down of items: the selected item in its holder, the list of all items below it,
    /// opened and closed by the toggle icons or a click on the holder. Items and SelectedItem are
    /// bindable; the list follows a collection that reports its changes.
    /// </summary>
    public abstract class DropDown_Base<T> : UserControl
    {
        /// <summary>
        /// A new Items value moves the CollectionChanged subscription from the old collection to
        /// the new one, so only the current collection triggers rebuilds.
        /// </summary>
        public static readonly DependencyProperty ItemsProperty =
            DependencyProperty.Register(nameof(Items), typeof(IEnumerable<T>), typeof(DropDown_Base<T>), new PropertyMetadata(null, OnItemsChanged));

        /// <summary>
        /// Binds two-way by default, so a selection made in the list is written back to the bound
        /// source without Mode=TwoWay in the view.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register(nameof(SelectedItem), typeof(T), typeof(DropDown_Base<T>),
                new FrameworkPropertyMetadata(default(T), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((DropDown_Base<T>)d).UpdateItems()));

        public IEnumerable<T> Items
        {
            get { return (IEnumerable<T>)GetValue(ItemsProperty); }
            set { SetValue(ItemsProperty, value); }
        }

        public T SelectedItem
        {
            get { return (T)GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        protected abstract Border SelectedItemHolder { get; }
        protected abstract StackPanel ItemListPanel { get; }
        protected abstract Border ItemListBackground { get; }
        protected abstract Image IconClosedActive { get; }
        protected abstract Image IconOpenActive { get; }
        protected virtual string Text_NoItemsAvailable => "No items available.";
        protected virtual string Text_NoItemSelected => "Nothing selected.";

        protected abstract DropDownButton_Base<T> CreateDropDownButton(T item, Action<T> onClick);

        /// <summary>
        /// The list background and the two icons get their visibilities only through
        /// ToggleListVisibility, so they show nothing set until that method has run once.
        /// </summary>
        private bool _isListOpen = true;

        /// <summary>
        /// The constructors call this once, so a new drop-down starts closed.
        /// </summary>
        protected void ToggleListVisibility()
        {
            _isListOpen = !_isListOpen;
            ItemListBackground.Visibility = _isListOpen ? Visibility.Visible : Visibility.Collapsed;
            IconOpenActive.Visibility = _isListOpen ? Visibility.Visible : Visibility.Collapsed;
            IconClosedActive.Visibility = _isListOpen ? Visibility.Collapsed : Visibility.Visible;
        }

        protected void OnClickSelectedItemHolder(object sender, MouseButtonEventArgs e)
        {
            ToggleListVisibility();
        }

        protected void OnToggleButton(object sender, MouseButtonEventArgs e)
        {
            ToggleListVisibility();
        }

        private static void OnItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dropDown = (DropDown_Base<T>)d;
            if (e.OldValue is INotifyCollectionChanged oldItems)
                oldItems.CollectionChanged -= dropDown.OnCollectionChanged;
            if (e.NewValue is INotifyCollectionChanged newItems)
                newItems.CollectionChanged += dropDown.OnCollectionChanged;
            dropDown.UpdateItems();
        }

        /// <summary>
        /// The search for devices changes its collection on a worker thread.
        /// </summary>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // BeginInvoke queues the rebuild on the control's own thread, because the panel's
            // children cannot be changed from the thread that raised the event. Several changes in
            // a row each queue a full rebuild.
            Dispatcher.BeginInvoke(UpdateItems);
        }

        private void UpdateItems()
        {
            // Items is copied once, so the buttons and the count check see the same items. A null
            // Items counts as empty.
            List<T> items = Items?.ToList() ?? new List<T>();
            // Every rebuild discards all old buttons and makes new ones. For example, three items
            // give three buttons, and zero items give only the Text_NoItemsAvailable notice.
            ItemListPanel.Children.Clear();
            foreach (T item in items)
            {
                ItemListPanel.Children.Add(CreateDropDownButton(item, Select));
            }
            if (items.Count == 0)
            {
                ItemListPanel.Children.Add(new TextBlock { Text = Text_NoItemsAvailable });
            }

            // The selected item's button here toggles the list instead of selecting again, and the
            // notice appears while SelectedItem is null.
            SelectedItemHolder.Child = SelectedItem == null
                ? new TextBlock { Text = Text_NoItemSelected }
                : CreateDropDownButton(SelectedItem, _ => ToggleListVisibility());
        }

        private void Select(T item)
        {
            // Setting SelectedItem runs the property callback, which rebuilds the list and the
            // holder before the list is closed.
            SelectedItem = item;
            ToggleListVisibility();
        }
    }

    /// <summary>
    /// Still abstract: a string drop-down needs its elements and its button factory from a
    /// subclass.
    /// </summary>
    public abstract class DropDown_implementing_Strings : DropDown_Base<string> { }
}
