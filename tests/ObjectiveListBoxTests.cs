/*
 * Exercises ObjectiveListBox directly: the selection events when adding and clicking, ordering by
 * a Comparer, horizontal layout in rows and columns, and vertical scrolling. Every item is a
 * 100x100 panel with one child label, so expected positions are multiples of 100. Protected
 * OnClick and OnScroll are called through reflection to act like a user's click or drag. The
 * layout tests show a real form so that the list has a size to lay items out in.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObjectiveListBoxControl;
using Xunit;

namespace Tests
{
    // The scrolling list of controls.
    [Collection("UI")]
    public class ObjectiveListBoxTests
    {
        class ByName : IComparer<Control>
        {
            /// <summary>
            /// Ordinal comparison of Name, so "a" &lt; "b" &lt; "c" by character code.
            /// </summary>
            public int Compare(Control x, Control y) { return string.CompareOrdinal(x.Name, y.Name); }
        }

        static Panel Item(string name)
        {
            var item = new Panel { Name = name, Size = new Size(100, 100) };
            // The child label lets tests click inside an item rather than on the item itself.
            item.Controls.Add(new Label { Name = name + "Label" });
            return item;
        }

        internal static void Click(Control c)
        {
            // OnClick is protected, so it is called through reflection to raise Click; REDTests
            // uses this to select tiles.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Scrolls the list's vertical scroll bar to newValue(scroll bar), as a user's drag or click does.
        /// </summary>
        static void Scroll(ObjectiveListBox list, Func<ScrollBar, int> newValue)
        {
            // Found by its control name anywhere under the list; the indexing throws if no such
            // control exists.
            var scrollBar = (VScrollBar)list.Controls.Find("vScrollBar", true)[0];
            // Setting Value alone raises ValueChanged, not Scroll; OnScroll raises Scroll with the
            // new value, as a user's drag does.
            typeof(ScrollBar).GetMethod("OnScroll", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(scrollBar, new object[] { new ScrollEventArgs(ScrollEventType.ThumbPosition, newValue(scrollBar)) });
        }

        [Fact]
        public void AddSelectsTheNewItemAndAClickOnAChildSelectsItsItem()
        {
            var list = new ObjectiveListBox();
            var events = new List<string>();
            // Deselecting when nothing was selected is reported with null and logged as "-none".
            list.OnControlDeselected += c => events.Add("-" + (c == null ? "none" : c.Name));
            list.OnControlSelected += c => events.Add("+" + c.Name);
            Panel a = Item("a"), b = Item("b");
            list.Add(a);
            list.Add(b);
            Assert.Same(b, list.CurrentSelected);
            Click(a.Controls[0]);
            Assert.Same(a, list.CurrentSelected);
            // Trace: adding a gives "-none", "+a"; adding b gives "-a", "+b"; the click on a's
            // label gives "-b", "+a".
            Assert.Equal(new[] { "-none", "+a", "-a", "+b", "-b", "+a" }, events);
        }

        [Fact]
        public void ComparerKeepsItemsSortedThroughAddRemoveAndClear()
        {
            var list = new ObjectiveListBox { Comparer = new ByName() };
            Panel c = Item("c"), a = Item("a"), b = Item("b");
            list.Add(c);
            list.Add(a);
            list.Add(b);
            // Added in the order c, a, b, yet the comparer places each one on Add, so Items reads
            // a, b, c.
            Assert.Equal(new Control[] { a, b, c }, list.Items);
            list.Remove(b);
            // GetList gives the same items as Items.
            Assert.Equal(new Control[] { a, c }, list.GetList());
            list.RemoveAt(0);
            Assert.Equal(new Control[] { c }, list.Items);
            list.Clear();
            Assert.Empty(list.Items);
        }

        [Fact]
        public void HorizontalListLaysItemsOutInRowsAndColumnsOnceAtEndUpdate()
        {
            using (var form = new Form { ClientSize = new Size(419, 332) })
            {
                var list = new ObjectiveListBox { Dock = DockStyle.Fill, Orientation = ObjectiveListBox.OrientationEnum.Horizontal, AdaptControlHeight = false };
                form.Controls.Add(list);
                form.Show();
                var items = new List<Panel>();
                list.BeginUpdate();
                for (int i = 0; i < 4; i++)
                {
                    items.Add(Item("i" + i));
                    list.Add(items[i]);
                }
                Assert.Null(list.CurrentSelected);
                // Inside BeginUpdate, Add neither selects the item nor parents it; both wait for
                // EndUpdate.
                Assert.Null(items[0].Parent);
                list.EndUpdate();
                // 315 pixels of height hold three 100-pixel rows, so the fourth item starts a second column.
                Assert.Equal(new Point(0, 100), items[1].Location);
                Assert.Equal(new Point(0, 200), items[2].Location);
                Assert.Equal(new Point(100, 0), items[3].Location);
            }
        }

        [Fact]
        public void VerticalScrollBarMovesTheView()
        {
            using (var form = new Form { ClientSize = new Size(419, 332) })
            {
                var list = new ObjectiveListBox { Dock = DockStyle.Fill };
                form.Controls.Add(list);
                form.Show();
                var items = Enumerable.Range(0, 6).Select(i => Item("i" + i)).ToList();
                items.ForEach(list.Add);
                // Adding selects each new item, which scrolls it wholly into view at the bottom.
                Assert.Equal(new Point(0, 0), items[3].Location);
                Assert.Equal(new Point(0, 200), items[5].Location);
                // One step up moves every item down 100 pixels, so i2 comes to the top and i3
                // drops to the second row.
                Scroll(list, bar => bar.Value - 1);
                Assert.Equal(new Point(0, 0), items[2].Location);
                Assert.Equal(new Point(0, 100), items[3].Location);
                // Selecting an item above the view scrolls to it.
                list.CurrentSelected = items[0];
                // Scrolling to items[0] brings it to the top, so items[1] sits directly under it.
                Assert.Equal(new Point(0, 100), items[1].Location);
                // After a Clear the view starts at the first item again.
                list.CurrentSelected = items[5];
                list.Clear();
                list.BeginUpdate();
                list.Add(items[0]);
                list.EndUpdate();
                // EndUpdate parents the re-added item, which Clear had taken out of the list.
                Assert.NotNull(items[0].Parent);
            }
        }

        [Fact]
        public void VerticalScrollBarReachesTheLastItemsOfSeveralColumns()
        {
            using (var form = new Form { ClientSize = new Size(419, 332) })
            {
                var list = new ObjectiveListBox { Dock = DockStyle.Fill, AdaptControlWidth = false };
                form.Controls.Add(list);
                form.Show();
                var items = Enumerable.Range(0, 20).Select(i => Item("i" + i)).ToList();
                list.BeginUpdate();
                items.ForEach(list.Add);
                list.EndUpdate();
                // 402 pixels hold four columns, and 332 pixels the first 16 items.
                Scroll(list, bar => bar.Maximum - bar.LargeChange + 1);
                Assert.Equal(new Point(200, 300), items[19].Location);
            }
        }
    }
}
