/*
 * Builds a demo window with a list of sample orders on the left and a ControlDraw canvas filling
 * the rest, and wires the two together. An order reaches the canvas by double-click through
 * PutOrder or by dragging a row through OrderList_MouseMove. The canvas reports back through
 * OnPutStatusChange, and the handler sets isPuted or isLock on the matching rows, then repaints
 * the list. The form also keeps drawControl.diffPoint matched to the canvas's screen origin, shows
 * cutSize in its title, and wires up a filter box, a lock button and a clear button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CYT_Model;

namespace MiriZo.Example
{
    /// <summary>
    /// 宿主程序的示例：左边订单列表，右边拼版画布
    /// </summary>
    public class ExampleForm : Form
    {
        public readonly UserListBox orderList = new UserListBox();
        public readonly ControlDraw drawControl = new ControlDraw();
        /// <summary>
        /// Where the left button went down in the list, in list coordinates; OrderList_MouseMove
        /// takes the row from this point, not from the current mouse position, and measures the
        /// drag distance from it.
        /// </summary>
        private Point dragStart;

        /// <summary>
        /// Windows Forms needs its UI thread in a single-threaded apartment for drag and drop.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.Run(new ExampleForm());
        }

        public ExampleForm()
        {
            Text = "MiriZo";
            ClientSize = new Size(1000, 520);
            drawControl.Dock = DockStyle.Fill;
            drawControl.MaxWidth = 600;
            drawControl.MaxHeight = 420;
            drawControl.MinWidth = 100;
            drawControl.MinHeight = 100;
            drawControl.aotoDownValue = 10;
            drawControl.cornerLength = 10;
            drawControl.cornerMargin = 2;
            // Gap between m X n copies; the mn sample below spaces its 60 by 40 copies 64 and 44
            // apart to match it.
            drawControl.mnMargin = 4;
            orderList.Dock = DockStyle.Left;
            orderList.Width = 340;
            orderList.isCheckYins = true;
            orderList.Yins = 1000;
            var query = new TextBox() { Width = 160 };
            var lockButton = new Button() { Text = "锁定区域", AutoSize = true };
            var clearButton = new Button() { Text = "清除", AutoSize = true };
            var tools = new FlowLayoutPanel() { Dock = DockStyle.Top, Height = 32 };
            tools.Controls.AddRange(new Control[] { new Label() { Text = "订单号:", AutoSize = true, Margin = new Padding(3, 8, 0, 0) }, query, lockButton, clearButton });
            // With docking, the control added last is laid out first, so the tool strip spans the
            // full width at the top, the list takes the left below it and the canvas fills what is
            // left.
            Controls.Add(drawControl);
            Controls.Add(orderList);
            Controls.Add(tools);

            orderList.Items.Add(NewOrder(20260701001, 120, 80, Color.SteelBlue, false));
            var jiaji = NewOrder(20260701002, 90, 90, Color.IndianRed, false);
            jiaji.isJiaJi = true;
            orderList.Items.Add(jiaji);
            var beis = NewOrder(20260701003, 100, 60, Color.SeaGreen, true);
            beis.beis = 2;
            beis.isblockPack = true;
            // The two halves split the 100 width at X 0 and 50, each with its own 50 by 60 scaled
            // copy of the picture; the beisCutLine at X 50 runs between them from Y 0 to 60.
            beis.coalitionList.Add(new TypeChenPin() { Oid = beis.Oid, isBie = beis.isBie, Width = 50, Height = 60, picimage = new Bitmap(beis.picimage, 50, 60) });
            beis.coalitionList.Add(new TypeChenPin() { Oid = beis.Oid, isBie = beis.isBie, X = 50, Width = 50, Height = 60, picimage = new Bitmap(beis.picimage, 50, 60) });
            beis.beisCutLine.Add(new CutLine() { startPoint = new CPoint() { X = 50, Y = 0 }, endPoint = new CPoint() { X = 50, Y = 60 } });
            orderList.Items.Add(beis);
            var mn = NewOrder(20260701004, 124, 84, Color.DarkOrange, false);
            mn.m = 2;
            mn.n = 2;
            mn.mn = 4;
            // i % 2 picks the column and i / 2 the row, so i = 3 gives X 64, Y 44; four 60 by 40
            // copies with a gap of 4 fill the 124 by 84 piece exactly (60 + 4 + 60, 40 + 4 + 40).
            for (int i = 0; i < 4; i++)
                mn.mnList.Add(new TypeChenPin() { Oid = mn.Oid, isBie = mn.isBie, X = i % 2 * 64, Y = i / 2 * 44, Width = 60, Height = 40, fristImage = mn.picimage });
            orderList.Items.Add(mn);
            var puted = NewOrder(20260701005, 70, 50, Color.Gray, false);
            // Already isPuted, so PutOrder and a drag from the list both pass over it.
            puted.isPuted = true;
            puted.importanttip = "跟色";
            orderList.Items.Add(puted);
            var drop = NewOrder(20260701006, 60, 60, Color.Purple, false);
            drop.Yins = 5000;
            orderList.Items.Add(drop);

            // SelectedItem as TypeChenPin is null when no row is selected, which PutOrder turns
            // away.
            orderList.DoubleClick += (sender, e) => PutOrder(orderList.SelectedItem as TypeChenPin);
            orderList.MouseDown += (sender, e) => dragStart = e.Location;
            orderList.MouseMove += OrderList_MouseMove;
            drawControl.OnPutStatusChange += DrawControl_OnPutStatusChange;
            drawControl.fireefreshLable += () => Text = "MiriZo " + drawControl.cutSize;
            drawControl.dgDragToList += item => drawControl.Focus();
            // diffPoint depends on where the canvas sits on screen, so it is set once the window
            // is first shown and again each time the window moves.
            Shown += (sender, e) => SetDiffPoint();
            Move += (sender, e) => SetDiffPoint();
            // Invalidate makes the list repaint with the new queryOrder.
            query.TextChanged += (sender, e) => { orderList.queryOrder = query.Text; orderList.Invalidate(); };
            lockButton.Click += (sender, e) => drawControl.LockDragArea();
            clearButton.Click += (sender, e) => ClearArea();
        }

        /// <summary>
        /// 画出订单图片的新订单
        /// </summary>
        private static TypeChenPin NewOrder(long oid, float width, float height, Color color, bool isBie)
        {
            var image = new Bitmap((int)width, (int)height);
            using (var g = Graphics.FromImage(image))
            {
                g.Clear(color);
                // Keeps the id's characters from index 8 on; for the 11-digit ids used here, that
                // is the last three digits.
                g.DrawString(oid.ToString().Substring(8), SystemFonts.DefaultFont, Brushes.White, 2, 2);
            }
            return new TypeChenPin()
            {
                Oid = oid, uid = "U" + oid % 1000, Company = "客户" + oid % 10, Width = width, Height = height, isBie = isBie,
                Yins = 500, picimage = image, okdate = DateTime.Now.AddDays(-1), startDate = DateTime.Now.AddDays(-3)
            };
        }

        /// <summary>
        /// 双击订单，放到拼版的右边
        /// </summary>
        public void PutOrder(TypeChenPin order)
        {
            if (order == null || order.isPuted)
                return;
            // The first piece goes at (diffXy, diffXy); later ones start right of the current
            // layout, whose width vWidth is measured from diffXy. With diffXy 4, vWidth 224 and
            // aotoDownValue 10, X is 4 + 224 + 10 = 238.
            order.X = drawControl.diffXy + (drawControl.typeChenPinList.Count > 0 ? drawControl.vWidth + drawControl.aotoDownValue : 0);
            order.Y = drawControl.diffXy;
            // The order becomes the canvas's pending object before DoPutDown settles it; the tests
            // show DoPutDown can snap it to a nearby edge or refuse it.
            drawControl.GetObjFromList(order);
            drawControl.DoPutDown();
            drawControl.Focus();
        }

        private void OrderList_MouseMove(object sender, MouseEventArgs e)
        {
            int index = orderList.IndexFromPoint(dragStart);
            // Only a left-button move of at least 8 pixels, counted as |dx| + |dy|, starts a drag:
            // 5 right and 3 down is enough, 4 and 3 is not. index is -1 when the press was below
            // the last row.
            if (e.Button != MouseButtons.Left || index < 0 || Math.Abs(e.X - dragStart.X) + Math.Abs(e.Y - dragStart.Y) < 8)
                return;
            var order = orderList.Items[index];
            if (!order.isPuted)
                drawControl.DragOutSizePic(drawControl.typeChenPinList, order);
            drawControl.Focus();
        }

        private void DrawControl_OnPutStatusChange(long oid, string changeType, int splitIndex)
        {
            for (int i = 0; i < orderList.Items.Count; i++)
            {
                var order = orderList.Items[i];
                // Rows are matched on both Oid and SplitIndex, and the loop does not stop at the
                // first match, so every row with that pair is updated.
                if (order.Oid != oid || order.SplitIndex != splitIndex)
                    continue;
                if (changeType == "puted")
                    order.isPuted = true;
                if (changeType == "lock")
                    order.isLock = true;
                if (changeType == "return")
                {
                    // On return, RemoveListObj gets the canvas's moveObj and the row becomes free
                    // to place again; after a cancel from the menu the tests find the canvas list
                    // empty.
                    drawControl.RemoveListObj(drawControl.moveObj);
                    order.isPuted = false;
                }
            }
            orderList.Invalidate();
        }

        private void ClearArea()
        {
            // Refreash1 empties the canvas, then every row is unmarked so each can be placed
            // again.
            drawControl.Refreash1();
            for (int i = 0; i < orderList.Items.Count; i++)
                orderList.Items[i].isPuted = false;
            orderList.Invalidate();
        }

        /// <summary>
        /// 右键菜单在鼠标处打开：画布原点的屏幕坐标取反
        /// </summary>
        private void SetDiffPoint()
        {
            Point origin = drawControl.PointToScreen(Point.Empty);
            // Example: a canvas origin at screen (300, 150) gives diffPoint (-300, -150), and a
            // screen point plus diffPoint is the same point in canvas coordinates.
            drawControl.diffPoint = new Point(-origin.X, -origin.Y);
        }
    }
}
