/*
 * xUnit tests that drive a ControlDraw inside the example form through a Host helper. The helper
 * reads private fields, calls private methods, sends mouse events and menu clicks, and collects
 * status events as "type oid splitIndex" strings. Each test builds its own Host and disposes it at
 * the end, so no canvas state carries over. The tests check sheet size and handles, drawn marks,
 * placing and snapping, the fit rules, resizing and locking, turning, splitting, the cut check and
 * dragging in from the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CYT_Model;
using Xunit;

namespace MiriZo.Tests
{
    public class ControlDrawTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance of the class for each test and calls Dispose after it.
        /// </summary>
        private readonly Host host = new Host();
        private ControlDraw draw { get { return host.draw; } }
        private PictureBox canvas { get { return host.Field<PictureBox>("pb_draw"); } }

        public void Dispose()
        {
            host.Dispose();
        }

        private static TypeChenPin Piece(long oid, float x, float y, float width, float height)
        {
            return Host.Piece(oid, x, y, width, height);
        }

        [Fact]
        public void OpenGivesTheDragAreaTheSheetSizeHandlesAndSizeLabel()
        {
            Assert.Equal(600, draw.cutlineWidth);
            Assert.Equal(420, draw.cutLinetHeight);
            // The corner handle sits at (604, 424), and the side handles at the halves of those
            // values: 424 / 2 = 212 and 604 / 2 = 302.
            Assert.Equal(new Point(604, 424), host.Field<Label>("RightDownHc").Location);
            Assert.Equal(new Point(604, 212), host.Field<Label>("RightHC").Location);
            Assert.Equal(new Point(302, 424), host.Field<Label>("DownHc").Location);
            host.Paint();
            Assert.NotNull(draw.bigPageCornerList);
            Assert.Equal("600X420", host.Field<Label>("SizeShow").Text);
            Assert.Equal(new Point(26, 6), host.Field<Label>("SizeShow").Location);
            // The title comes from the form's fireefreshLable handler, so cutSize reads 600X420.
            Assert.Equal("MiriZo 600X420", host.form.Text);
            Exception thrown = null;
            // Any exception raised while a default ControlDraw is added is caught here; the
            // handler is removed afterwards so later tests are not affected.
            ThreadExceptionEventHandler caught = (sender, e) => thrown = e.Exception;
            Application.ThreadException += caught;
            host.form.Controls.Add(new ControlDraw());
            Application.ThreadException -= caught;
            Assert.Null(thrown);
        }

        [Fact]
        public void DrawPicPaintsCornerMarksOutlinesAndCutLines()
        {
            var cut = Piece(1, 4, 4, 100, 50);
            cut.isJiaJi = true;
            var bie = Piece(2, 104, 4, 124, 84);
            bie.isBie = true;
            bie.isblockPack = true;
            bie.m = 2;
            bie.n = 2;
            bie.mn = 4;
            draw.DrawPic(new List<TypeChenPin>() { cut, bie });
            draw.ReDraw();
            // The sheet spans 4 to 228 across, so it is 224 wide; the height 88 is bottom 88 - 4
            // plus a grip of 4, and the grip strip starts at 88.
            Assert.Equal(224, draw.vWidth);
            Assert.Equal(88, draw.vHeight);
            Assert.Equal(new[] { 4f, 88f, 224f, 4f }, new[] { draw.gripRectangle.X, draw.gripRectangle.Y, draw.gripRectangle.width, draw.gripRectangle.height });
            // In the default mode only one of the two pieces gets corner marks; in 单张 mode,
            // checked at the end, both do.
            Assert.Single(draw.objItemCornerList);
            var lines = draw.insideCutLine.Select(line => line.startPoint.X + "," + line.startPoint.Y + "-" + line.endPoint.X + "," + line.endPoint.Y);
            // The first four lines are the bie piece's outline at halfBorder 0, top, bottom, left,
            // right; the rest are its 2 X 2 lines at 164/168 across and 44/48 down, as traced in
            // GetMnCutLine.
            Assert.Equal(new[] { "104,4-228,4", "104,88-228,88", "104,4-104,88", "228,4-228,88", "164,4-164,88", "168,4-168,88", "104,44-228,44", "104,48-228,48" }, lines);
            // Two crosses of two lines each: one on the top corner marks and one in the grip,
            // which has height 4.
            Assert.Equal(4, draw.shiziCutLine.Count);
            Assert.True(draw.hasJiaji);
            Assert.False(draw.hasGenyang || draw.hasXianchanggense || draw.hasDandao);
            draw.eType = eTypeControl.单张;
            draw.ReDraw();
            Assert.Equal(2, draw.objItemCornerList.Count);
        }

        [Fact]
        public void PutDownSnapsToTheNearCornerAndDropsWhatDoesNotFit()
        {
            Assert.True(host.Put(Piece(1, 4, 4, 100, 50)));
            Host.Mouse(canvas, "Down", MouseButtons.Left, 50, 20);
            Host.Mouse(canvas, "Up", MouseButtons.Left, 50, 20);
            // Dropped 4 right of and 2 below the first piece's upper right corner at (104, 4); two
            // guide lines show before placing, and DoPutDown snaps to that corner.
            draw.GetObjFromList(Piece(2, 108, 6, 50, 50));
            Assert.Equal(2, draw.guideLine.Count);
            draw.DoPutDown();
            Assert.Equal(new PointF(104, 4), new PointF(draw.typeChenPinList[1].X, draw.typeChenPinList[1].Y));
            // Lies inside the first piece, so it is refused, the pending object is cleared and no
            // puted event is sent.
            Assert.False(host.Put(Piece(3, 50, 20, 30, 30)));
            Assert.Null(draw.ObjFromList);
            Assert.Equal(new[] { "puted 1 0", "puted 2 0" }, host.events);
        }

        [Fact]
        public void PutDownRulesKeepPiecesOnTheSheetAboveTheGripAndApart()
        {
            draw.aotoDownValue = 0;
            draw.zhiBorder = 5;
            host.Put(Piece(1, 100, 100, 50, 50));
            // The false argument is passed as given to the private IsCanPutDown.
            Func<TypeChenPin, bool> fits = piece => host.Call<bool>("IsCanPutDown", piece, false);
            Assert.False(fits(Piece(2, 3, 10, 10, 10)));
            Assert.False(fits(Piece(2, 10, 3, 10, 10)));
            // Right edge 554 + 50 = 604 fits and 605 does not; the bottom may reach 370 + 50 = 420
            // but not 421; the left and top edges may not be as close as 3.
            Assert.True(fits(Piece(2, 554, 10, 50, 10)));
            Assert.False(fits(Piece(2, 555, 10, 50, 10)));
            Assert.True(fits(Piece(2, 10, 370, 10, 50)));
            Assert.False(fits(Piece(2, 10, 371, 10, 50)));
            // Next to the first piece, whose right edge is 150: a gap of 5, equal to zhiBorder,
            // fits, and a gap of 3 does not.
            Assert.True(fits(Piece(2, 155, 100, 20, 20)));
            Assert.False(fits(Piece(2, 153, 100, 20, 20)));
            Assert.False(fits(Piece(2, 90, 90, 70, 70)));
        }

        [Fact]
        public void AnEdgeAlongAnotherPiecesEdgeIsRefusedButExactlySideBySideIsNot()
        {
            draw.aotoDownValue = 0;
            Assert.True(host.Put(Piece(1, 10, 10, 50, 30)));
            // The first piece's right edge is x 60 from y 10 to 40; a piece touching it there but
            // shifted down by 10 is refused, while one exactly beside it is taken.
            Assert.False(host.Put(Piece(2, 60, 20, 50, 30)));
            Assert.True(host.Put(Piece(3, 60, 10, 50, 30)));
        }

        [Fact]
        public void MouseMoveSnapsOnReleaseAndPutsBackWhatDoesNotFit()
        {
            host.Put(Piece(1, 4, 4, 100, 50));
            host.Put(Piece(2, 300, 200, 50, 50));
            var dragged = new List<TypeChenPin>();
            draw.dgDragToList += dragged.Add;
            var moved = draw.typeChenPinList[1];
            // Pressing 10 inside the second piece and moving to (116, 104) puts its corner at
            // (106, 94); on release X snaps to the first piece's right edge, 104.
            Host.Mouse(canvas, "Down", MouseButtons.Left, 310, 210);
            Host.Mouse(canvas, "Move", MouseButtons.Left, 116, 104);
            Assert.Equal(2, draw.guideLine.Count);
            Host.Mouse(canvas, "Up", MouseButtons.Left, 116, 104);
            Assert.Equal(new PointF(104, 94), new PointF(moved.X, moved.Y));
            Assert.Empty(draw.guideLine);
            // Pressing 6 inside the piece and moving to (36, 26) would put it at (30, 20), inside
            // the first piece, so it goes back to (104, 94); dgDragToList still fires on each
            // release.
            Host.Mouse(canvas, "Down", MouseButtons.Left, 110, 100);
            Host.Mouse(canvas, "Move", MouseButtons.Left, 36, 26);
            Host.Mouse(canvas, "Up", MouseButtons.Left, 36, 26);
            Assert.Equal(new PointF(104, 94), new PointF(moved.X, moved.Y));
            Assert.Equal(new[] { moved, moved }, dragged);
        }

        [Fact]
        public void HandlesResizeWithinTheClampsAndLockShrinksToTheLayout()
        {
            int computed = 0;
            draw.OnSizeCompute += () => computed++;
            var corner = host.Field<Label>("RightDownHc");
            var right = host.Field<Label>("RightHC");
            var down = host.Field<Label>("DownHc");
            Host.Mouse(corner, "Down", MouseButtons.Left, 0, 0);
            // Dragging the corner by (-100, -50) gives 500 by 370, and the handle follows to (504,
            // 374); OnSizeCompute fires once per release.
            Host.Mouse(corner, "Move", MouseButtons.Left, -100, -50);
            Host.Mouse(corner, "Up", MouseButtons.Left, -100, -50);
            Assert.Equal(new[] { 500f, 370f }, new[] { draw.cutlineWidth, draw.cutLinetHeight });
            Assert.Equal(new Point(504, 374), corner.Location);
            Assert.Equal(1, computed);
            Host.Mouse(right, "Down", MouseButtons.Left, 0, 0);
            // The width stops at the form's MaxWidth of 600, and a large drag the other way stops
            // at MinWidth 100.
            Host.Mouse(right, "Move", MouseButtons.Left, 300, 0);
            Assert.Equal(600, draw.cutlineWidth);
            Host.Mouse(right, "Up", MouseButtons.Left, 300, 0);
            Assert.True(host.Put(Piece(1, 4, 4, 200, 150)));
            host.Paint();
            Host.Mouse(right, "Down", MouseButtons.Left, 0, 0);
            Host.Mouse(right, "Move", MouseButtons.Left, -700, 0);
            Assert.Equal(100, draw.cutlineWidth);
            draw.isManuWT = true;
            // With isManuWT set, the width stops at 200 instead: the placed piece runs from 4 to
            // 204.
            Host.Mouse(right, "Move", MouseButtons.Left, -700, 0);
            Assert.Equal(200, draw.cutlineWidth);
            Host.Mouse(right, "Up", MouseButtons.Left, -700, 0);
            Host.Mouse(down, "Down", MouseButtons.Left, 0, 0);
            Host.Mouse(down, "Move", MouseButtons.Left, 0, -700);
            // 154 is the layout height: piece bottom 154 - 4 plus a grip of 4.
            Assert.Equal(154, draw.cutLinetHeight);
            Host.Mouse(down, "Up", MouseButtons.Left, 0, -700);
            draw.cutlineWidth = 600;
            draw.cutLinetHeight = 420;
            // Locking shrinks the area to the layout, 200 by 154, and the placed piece still fits.
            draw.LockDragArea();
            Assert.Equal(new[] { 200f, 154f }, new[] { draw.cutlineWidth, draw.cutLinetHeight });
            Assert.True(host.Call<bool>("IsCanPutDown", draw.typeChenPinList[0], false));
            draw.Refreash1();
            host.Put(Piece(1, 4, 4, 200, 150));
            host.Paint();
            draw.LockDragArea();
            Host.Mouse(right, "Down", MouseButtons.Left, 0, 0);
            Host.Mouse(right, "Move", MouseButtons.Left, 50, 0);
            Host.Mouse(right, "Up", MouseButtons.Left, 50, 0);
            // After a fresh lock, a +50 drag gives a corner at 4 + 250 by 4 + 154.
            Assert.Equal(new Point(254, 158), corner.Location);
        }

        [Fact]
        public void TurnFromTheMenuSwapsTheSizeUnlessAnotherPieceIsInTheWay()
        {
            host.Put(Piece(1, 4, 4, 100, 50));
            host.Put(Piece(2, 4, 80, 60, 30));
            draw.listIndex = 0;
            // Turned, the first piece would be 50 by 100 and reach down to y 104, over the second
            // piece starting at y 80, so the menu answers with a message and the width stays 100.
            Assert.Equal("没有旋转空间!", host.Menu("右旋转90ToolStripMenuItem"));
            Assert.Equal(100, draw.typeChenPinList[0].Width);
            draw.listIndex = 1;
            // No message for a turn that fits; the size swaps to 30 by 60 and eRotate becomes 左旋.
            Assert.Null(host.Menu("左旋转90ToolStripMenuItem"));
            Assert.Equal(new[] { 30f, 60f }, new[] { draw.moveObj.Width, draw.moveObj.Height });
            Assert.Equal(eRotate.左旋, draw.moveObj.eRotate);
        }

        [Fact]
        public void LockAndCancelFromTheMenuReachTheHost()
        {
            // Row 0 of the example form's list; the events carry its Oid and split index 0.
            var order = host.list.Items[0];
            host.form.PutOrder(order);
            Assert.True(order.isPuted);
            draw.listIndex = 0;
            host.Menu("移出ToolStripMenuItem");
            Assert.True(order.isLock);
            host.Menu("取消ToolStripMenuItem");
            Assert.Empty(draw.typeChenPinList);
            Assert.False(order.isPuted);
            Assert.Equal(new[] { "puted 20260701001 0", "lock 20260701001 0", "return 20260701001 0" }, host.events);
        }

        [Fact]
        public void SplitUndoesTheTurnAndNumbersMnCopies()
        {
            // Row 2 is the two-part beis sample. After a right turn, splitting still yields two 50
            // by 60 parts side by side at X 4 and 54, numbered 1 and 2, with the turn undone.
            host.form.PutOrder(host.list.Items[2]);
            draw.listIndex = 0;
            host.Menu("右旋转90ToolStripMenuItem");
            Assert.Equal("打散完成", host.Menu("mnuExtend"));
            Assert.Equal(new[] { "4,4,50,60,1", "54,4,50,60,2" }, draw.typeChenPinList.Select(p => p.X + "," + p.Y + "," + p.Width + "," + p.Height + "," + p.ExtendId));
            Assert.All(draw.typeChenPinList, p => Assert.True(p.isExtend && p.beis == 1 && p.isBie && p.picimage != null));

            draw.Refreash1();
            var mn = host.list.Items[3];
            host.form.PutOrder(mn);
            draw.listIndex = 0;
            host.Menu("mnuExtend");
            // Row 3 is the 2 X 2 sample: copies at pitch 64 and 44 from (4, 4), tmpMn 0 to 3 in
            // row order.
            Assert.Equal(new[] { "4,4,0", "68,4,1", "4,48,2", "68,48,3" }, draw.typeChenPinList.Select(p => p.X + "," + p.Y + "," + p.tmpMn));
            foreach (var copy in draw.typeChenPinList)
            {
                var picture = (Bitmap)copy.picimage;
                Assert.Equal(new Size(60, 40), picture.Size);
                // k runs over 0 to 399, so k % 20 and k / 20 cover the top left 20 by 20 block of
                // each 60 by 40 picture.
                Assert.Contains(Enumerable.Range(0, 400), k => picture.GetPixel(k % 20, k / 20).ToArgb() == Color.Red.ToArgb());
            }
            // Cancelling any one copy removes all four and frees the row.
            draw.listIndex = 2;
            host.Menu("取消ToolStripMenuItem");
            Assert.Empty(draw.typeChenPinList);
            Assert.False(mn.isPuted);
        }

        [Fact]
        public void CutCheckTellsStraightCutsFromAPinwheel()
        {
            host.Put(Piece(1, 4, 4, 50, 50));
            host.Put(Piece(2, 54, 4, 50, 50));
            host.Put(Piece(3, 104, 4, 50, 100));
            draw.listIndex = 0;
            Assert.Equal("能切开", host.Menu("检查是否能切开ToolStripMenuItem"));
            // Four 100 by 50 and 50 by 100 pieces wind around a 50 by 50 centre, so no straight
            // cut crosses the whole group without entering a piece; the first two alone are split
            // by x 104.
            var pinwheel = new List<TypeChenPin>()
            {
                Piece(1, 4, 4, 100, 50), Piece(2, 104, 4, 50, 100), Piece(3, 54, 104, 100, 50), Piece(4, 4, 54, 50, 100), Piece(5, 54, 54, 50, 50)
            };
            draw.DrawPic(pinwheel);
            Assert.Equal("不能切开", host.Menu("检查是否能切开ToolStripMenuItem"));
            Assert.True(draw.IsCutable(pinwheel.Take(2).ToList()));
        }

        [Fact]
        public void SingleBladeDropsTheCornerMarks()
        {
            host.Put(Piece(1, 4, 4, 100, 50));
            host.Paint();
            Assert.Single(draw.objItemCornerList);
            draw.listIndex = 0;
            host.Menu("单刀ToolStripMenuItem");
            Assert.True(draw.hasDandao);
            Assert.Empty(draw.objItemCornerList);
        }

        [Fact]
        public void UpKeyNudgesTheSelectedPiece()
        {
            host.form.PutOrder(host.list.Items[0]);
            draw.listIndex = 0;
            Assert.True(draw.Focused);
            var processCmdKey = typeof(ControlDraw).GetMethod("ProcessCmdKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Assert.True((bool)processCmdKey.Invoke(draw, new object[] { new Message(), Keys.Up }));
            processCmdKey.Invoke(draw, new object[] { new Message(), Keys.Up });
            // PutOrder placed the piece at Y 4 (diffXy); each Up press moves it up by 1, to 2.
            Assert.Equal(2, draw.moveObj.Y);
            host.Menu("取消ToolStripMenuItem");
            // With no piece on the canvas, or after Refreash1, the Up key is not handled.
            Assert.False((bool)processCmdKey.Invoke(draw, new object[] { new Message(), Keys.Up }));
            host.form.PutOrder(host.list.Items[0]);
            draw.listIndex = 0;
            draw.Refreash1();
            Assert.False((bool)processCmdKey.Invoke(draw, new object[] { new Message(), Keys.Up }));
        }

        [Fact]
        public void ClearEmptiesTheAreaAndRedrawDropsGuideLines()
        {
            host.Put(Piece(1, 4, 4, 100, 50));
            draw.cutlineWidth = 300;
            draw.GetObjFromList(Piece(2, 108, 6, 50, 50));
            // A redraw clears the guide lines left by GetObjFromList; Refreash1 then empties the
            // canvas and restores width 600.
            draw.ReDraw();
            Assert.Empty(draw.guideLine);
            draw.Refreash1();
            Assert.Empty(draw.typeChenPinList);
            Assert.Equal(600, draw.cutlineWidth);
        }

        [Fact]
        public void AnOrderDraggedInIsPutDownWhereItIsDroppedUnlessItLandsOnAnother()
        {
            var list = host.list;
            // A point 40 below the top of the given row, 150 across, in screen coordinates.
            Func<int, Point> row = index => list.PointToScreen(new Point(150, list.GetItemRectangle(index).Top + 40));
            Host.Drag(row(0), canvas.PointToScreen(new Point(300, 200)));
            Assert.Equal(new PointF(300, 200), new PointF(draw.typeChenPinList[0].X, draw.typeChenPinList[0].Y));
            Assert.Equal(new[] { "puted 20260701001 0" }, host.events);
            // The first order, 120 by 80, now covers 300 to 420 across and 200 to 280 down, so
            // dropping at (320, 220) is refused; no second event is sent and DragOutSize is
            // cleared.
            Host.Drag(row(1), canvas.PointToScreen(new Point(320, 220)));
            Assert.Single(draw.typeChenPinList);
            Assert.Single(host.events);
            Assert.Null(host.Field<TypeChenPin>("DragOutSize"));
        }
    }
}
