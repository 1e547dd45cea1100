/*
 * Wraps a mouse event with the print element it hit and a second, child element, for
 * ItemEventHandler subscribers.
 */
using System.Drawing;
using System.Windows.Forms;

namespace App.Printing
{
    public delegate void ItemEventHandler(object sender, ItemMouseEventArgs e);

    public class ItemMouseEventArgs : MouseEventArgs
    {
        private PrintElement item;
        private PrintElement childItem;

        /// <summary>
        /// Copies the button, click count, position and wheel delta from the existing event
        /// unchanged.
        /// </summary>
        public ItemMouseEventArgs(MouseEventArgs mea, PrintElement item, PrintElement childItem)
            : base(mea.Button, mea.Clicks, mea.X, mea.Y, mea.Delta)
        {
            this.item = item;
            this.childItem = childItem;
        }

        /// <summary>
        /// Builds an event from a client point alone, with no button, zero clicks and zero delta.
        /// </summary>
        public ItemMouseEventArgs(Point ptClient, PrintElement item, PrintElement childItem)
            : base(MouseButtons.None, 0, ptClient.X, ptClient.Y, 0)
        {
            this.item = item;
            this.childItem = childItem;
        }

        public PrintElement Item
        {
            get{ return item; }
        }

        public PrintElement ChildItem
        {
            get{ return childItem; }
        }
    }
}
