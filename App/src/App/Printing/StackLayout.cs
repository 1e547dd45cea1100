/*
 * Arranges print elements in a vertical stack. Children and ItemBounds are parallel lists:
 * ItemBounds[i] is the rectangle of Children[i] in this layout's coordinates. Add appends a
 * measured rectangle under the previous ones, while RecalculateLayout rebuilds the whole list,
 * nested layouts first. The size, drawing with clip bounds and hit testing all depend on these
 * rectangles being in top-to-bottom order.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

namespace App.Printing
{
    public class StackLayout : PrintElement
    {
        /// <summary>
        /// ContentWidth is the widest item width seen since the last Clear or recalculation.
        /// ItemSpacing is the gap inserted between consecutive items.
        /// </summary>
        protected float ContentWidth, ItemSpacing;

        protected List<PrintElement> Children = new List<PrintElement>();
        /// <summary>
        /// Add, Clear and RecalculateLayout each change both lists together, keeping their counts
        /// equal.
        /// </summary>
        protected List<RectangleF> ItemBounds = new List<RectangleF>();

        public StackLayout()
        {
        }

        public override SizeF GetSize(
    PrintElement.TextMeasurer measurer)
        {
            if( 0 == ItemBounds.Count ) return SizeF.Empty;
            // The height is the Bottom of the last rectangle, because rectangles only grow
            // downward.
            return new SizeF( ContentWidth, ItemBounds[ItemBounds.Count-1].Bottom );
        }

        public override void Draw(
    PrintElement.PrintContext e)
        {
            // An effectively unbounded rectangle, so every item is drawn.
            Draw( e, RectangleF.FromLTRB( 0, 0, float.MaxValue, float.MaxValue) );
        }

        // Draw with bounds
        public override void Draw(
    PrintElement.PrintContext e, RectangleF rcBounds)
        {
            // Find the first and last items to draw
            int firstItem = GetFirstItemToDraw( rcBounds );
            // Returns when the list is empty or every item ends above rcBounds.Top.
            if( firstItem == ItemBounds.Count ) return;

            int lastItem = GetLastItemToDraw( firstItem, rcBounds );

            // Later moves are relative, so the origin starts at the first drawn item's location.
            e.TranslateTransform( ItemBounds[firstItem].Location.X, ItemBounds[firstItem].Location.Y);

            for( int i = firstItem; i <= lastItem; ++i )
            {
                if( Children[i].Visible )
                {
                    RectangleF rc = ItemBounds[i];

            // Hidden items skip both shifts and leave the origin where it is.
            if( i != firstItem ) e.TranslateTransform( 0, ItemSpacing );

            // The clip is moved into the item's own coordinates. For example, with rcBounds.Top at
            // 100 and an item at 150, top becomes -50 and is clamped to 0.
            float top = rcBounds.Top - rc.Top;
            float bottom = rcBounds.Bottom - rc.Top;
            if ( top < 0 ) top = 0;
            if ( bottom > rc.Bottom ) bottom = rc.Bottom;

            RectangleF rcIntersect = RectangleF.FromLTRB( rcBounds.Left, top, rcBounds.Right, bottom );

            Children[i].Draw( e, rcIntersect );

                    if( !( Children[i] is StackLayout ) ) e.TranslateTransform( 0, rc.Height );
                }
            } // for
        }

        // Get the first item that should be drawn for the given bounds
        protected virtual int GetFirstItemToDraw( RectangleF rcBounds )
        {
            // Skips items that end above the clip's top. If none remain, it returns Count.
            int i = 0;
            while( i < ItemBounds.Count && ItemBounds[i].Bottom < rcBounds.Top ) ++i;

            return i;
        }

        // Get the last item that should be drawn for the given bounds
        protected virtual int GetLastItemToDraw( int firstItem, RectangleF rcBounds )
        {
            // Scanning starts after firstItem and steps back once, so firstItem is always drawn.
            // With bounds from 0 to 100 and tops at 0, 60 and 120, i stops at 2 and the method
            // returns 1.
            int i = firstItem+1;
            while( i < ItemBounds.Count && ItemBounds[i].Top < rcBounds.Bottom ) ++i;

            --i;

            return i;
        }

        public PrintElement this[int index]
        {
            get
            {
                return Children[index];
            }
        }

        public PrintElement []Items
        {
            get
            {
                // ToArray gives a new array, so changing it leaves Children unchanged.
                return Children.ToArray();
            }
        }

        public void Add(
    PrintElement item)
        {
            Children.Add(item);
            // This runs before ItemBounds grows, so it sees only the earlier items' height and
            // count. The item is measured even when it is hidden.
            RectangleF rcNewItem = GetNewItemBounds(item);

            ItemBounds.Add(rcNewItem);
            ContentWidth = Math.Max(ContentWidth, rcNewItem.Width);
        }

        public void Clear()
        {
            Children.Clear();
            ItemBounds.Clear();

            ContentWidth = 0;
        }

        public int Count
        {
            get
            {
                return Children.Count;
            }
        }

        public void RecalculateLayout()
        {
            // Clearing first makes GetNewItemBounds stack from the top again, and the width is
            // measured anew. Nested layouts are rebuilt before they are measured.
            ItemBounds.Clear();
            ContentWidth = 0;
            RectangleF rcPrev = RectangleF.Empty;
            foreach( PrintElement item in Children )
            {
                if( item.Visible )
                {
            // A nested layout is rebuilt first, so its measured size is current.
            if( item is StackLayout ) (item as StackLayout).RecalculateLayout();
            RectangleF rcNewItem = GetNewItemBounds(item);

                    ItemBounds.Add(rcNewItem);
                    ContentWidth = Math.Max( ContentWidth, rcNewItem.Width);

                    rcPrev = rcNewItem;
                }
                else
                {
                    // A hidden item gets a zero-height placeholder at the previous visible item's
                    // bottom, or at 0 if none came before. This keeps indexes aligned and leaves
                    // the layout's height unchanged.
                    ItemBounds.Add( RectangleF.FromLTRB( 0, rcPrev.Bottom, ContentWidth, rcPrev.Bottom ) );
                } // else
            } // foreach
        } // RecalculateLayout

        public float VerticalSpacing
        {
            get
            {
                return ItemSpacing;
            }
            set
            {
                // Setting the same value skips the rebuild.
                if( value != ItemSpacing )
                {
                    ItemSpacing = value;

                    RecalculateLayout();
                }
            }
        }

        // Get the coordinates of the the given item
        public PointF GetItemLocation( int itemIndex )
        {
            // Throws ArgumentOutOfRangeException for an index outside the list.
            return ItemBounds[itemIndex].Location;
        }

        // Vertical hit testing
        public HitTestResult HitTest( float x, float y )
        {
            // Returns the first item whose span contains y, edges included, so a y on a shared
            // edge hits the earlier item. X is not tested. Returns null when nothing matches.
            for( int i =0; i < ItemBounds.Count; ++i )
            {
                RectangleF rc = ItemBounds[i];
                if( rc.Bottom >= y && rc.Top <= y )
                {
                    PrintElement item = Children[i];

                    PrintElement subItemHit = null;
                    StackLayout container = item as StackLayout;
                    if( container != null )
                    {
                        // Y is made local to the item before recursing, matching the nested
                        // layout's coordinates.
                        HitTestResult subItem = container.HitTest( x, y - rc.Top );
                        if( subItem != null ) subItemHit = subItem.HitItem;
                    }

                    return new HitTestResult( item, i, subItemHit, x, y - rc.Top, x, y );
                }
            }

            return null;
        }


        protected virtual RectangleF GetNewItemBounds( PrintElement item )
        {
            // Measuring uses the default measurer, not a page width. That is why PrintPageLayout
            // overrides this method.
            SizeF thisSize = GetSize( PrintElement.TextMeasurer.Default );
            SizeF itemSize = item.GetSize( PrintElement.TextMeasurer.Default);
            float spacing = 0;

            if( ItemBounds.Count > 0 ) spacing = ItemSpacing;
            return new RectangleF( 0, thisSize.Height + spacing, itemSize.Width, itemSize.Height );
        }
    }
}
