/*
 * Drives the example form's order list with a fresh Host per test. Row colours are read from an
 * off-screen paint, and an order is deleted through mouse events and an answered message box.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MiriZo.Tests
{
    public class UserListBoxTests : IDisposable
    {
        private readonly Host host = new Host();
        private UserListBox list { get { return host.list; } }
        private Color thumbnail;

        public void Dispose()
        {
            host.Dispose();
        }

        /// <summary>The fill of each row, read beside its text.</summary>
        private Color[] RowFills()
        {
            // Paints the whole list into a bitmap by calling the protected OnPaint, so colours are
            // read without any screen capture.
            var bitmap = new Bitmap(list.Width, list.Height);
            using (var g = Graphics.FromImage(bitmap))
                typeof(Control).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { new PaintEventArgs(g, list.ClientRectangle) });
            var fills = new Color[list.Items.Count];
            for (int i = 0; i < fills.Length; i++)
            {
                var row = list.GetItemRectangle(i);
                // Each row is sampled 60 pixels left of its right edge and 3 below its top; rows
                // past the bitmap's bottom give Color.Empty.
                fills[i] = row.Bottom <= bitmap.Height ? bitmap.GetPixel(row.Right - 60, row.Top + 3) : Color.Empty;
            }
            // Point (40,42) falls in the first row; every call refreshes it.
            thumbnail = bitmap.GetPixel(40, 42);
            return fills;
        }

        [Fact]
        public void OrdersShowIn84PixelRowsWithStateFillsAndThumbnails()
        {
            Assert.Equal(6, list.Items.Count);
            Assert.Equal(new[] { 84, 84 }, new[] { list.GetItemRectangle(1).Top, list.GetItemRectangle(1).Height });
            list.SelectedIndex = 2;
            Assert.Same(list.Items[2], list.SelectedItem);
            var fills = RowFills();
            // ToArgb is used because Color equality also compares names, which GetPixel colours
            // lack.
            Assert.Equal(Color.CadetBlue.ToArgb(), fills[2].ToArgb());
            Assert.Equal(Color.FromArgb(204, 255, 204), fills[4]);
            Assert.Equal(Color.SteelBlue.ToArgb(), thumbnail.ToArgb());
            list.Items[0].isLock = true;
            list.isSource = true;
            Assert.Equal(Color.FromArgb(255, 255, 204), RowFills()[0]);
        }

        [Fact]
        public void QueryHighlightsOrdersByOidOrUid()
        {
            list.queryOrder = "0701002";
            var fills = RowFills();
            Assert.Equal(Color.Yellow.ToArgb(), fills[1].ToArgb());
            Assert.NotEqual(Color.Yellow.ToArgb(), fills[0].ToArgb());
            // After queryType changes, U3 highlights row 2 and no longer row 1, so the type
            // decides what the query text is matched against.
            list.queryType = "查询客户";
            list.queryOrder = "U3";
            fills = RowFills();
            Assert.Equal(Color.Yellow.ToArgb(), fills[2].ToArgb());
            Assert.NotEqual(Color.Yellow.ToArgb(), fills[1].ToArgb());
        }

        [Fact]
        public void DroppedOrdersAndOrdersOverTheCountAreGreyedOut()
        {
            list.Items[0].isSourceDrop = true;
            var fills = RowFills();
            Assert.Equal(Color.LightGray.ToArgb(), fills[0].ToArgb());
            Assert.NotEqual(Color.LightGray.ToArgb(), fills[1].ToArgb());
            // Turning isCheckYins off removes the grey from the dropped row 0; with it back on,
            // Yins 100 also greys row 1.
            list.isCheckYins = false;
            Assert.NotEqual(Color.LightGray.ToArgb(), RowFills()[0].ToArgb());
            list.isCheckYins = true;
            list.Yins = 100;
            Assert.Equal(Color.LightGray.ToArgb(), RowFills()[1].ToArgb());
        }

        [Fact]
        public void TheActionSquareDeletesAnOrderOnlyWhenConfirmed()
        {
            var first = list.Items[0];
            var row = list.GetItemRectangle(0);
            // Row 0's action square is 20 pixels from the right edge at mid-height; moving there
            // makes row 0 the mouse item.
            Host.Mouse(list, "Move", MouseButtons.None, row.Width - 20, row.Top + 42);
            Assert.Same(first, list.mouseItem);
            Assert.Equal("confirm to delete", Host.Answer(() => Host.Mouse(list, "Click", MouseButtons.Left, row.Width - 20, row.Top + 42), DialogResult.Cancel));
            Assert.Equal(6, list.Items.Count);
            // A click at x 150 opens no box, so Answer returns null; the pointer is moved back
            // before the final click.
            Host.Mouse(list, "Move", MouseButtons.None, 150, row.Top + 42);
            Assert.Null(Host.Answer(() => Host.Mouse(list, "Click", MouseButtons.Left, 150, row.Top + 42), DialogResult.OK));
            Host.Mouse(list, "Move", MouseButtons.None, row.Width - 20, row.Top + 42);
            Host.Answer(() => Host.Mouse(list, "Click", MouseButtons.Left, row.Width - 20, row.Top + 42), DialogResult.OK);
            Assert.Equal(5, list.Items.Count);
            Assert.NotSame(first, list.Items[0]);
            // The cast reads the base ListBox's Items, which UserListBox's own Items hides, so the
            // deletion must reach both collections.
            Assert.Equal(5, ((ListBox)list).Items.Count);
        }
    }
}
