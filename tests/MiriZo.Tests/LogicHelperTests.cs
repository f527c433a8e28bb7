/*
 * Checks LogicHelper geometry with small hand-built pieces: page and grip size, corner, outline,
 * gap, cut and cross marks, quarter turns and deep copies. Results are compared as text, so a
 * mismatch shows the exact coordinates.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using CYT_Business;
using CYT_Model;
using Xunit;

namespace MiriZo.Tests
{
    public class LogicHelperTests
    {
        /// <summary>
        /// A line reads start point then end point; a corner gives its row line then its cell line;
        /// a piece gives x,y,width,height.
        /// </summary>
        private static string Text(CutLine line)
        {
            return line.startPoint.X + "," + line.startPoint.Y + "-" + line.endPoint.X + "," + line.endPoint.Y;
        }

        private static string Text(Corner corner)
        {
            return Text(corner.rowLine) + " " + Text(corner.cellLine);
        }

        private static string Text(TypeChenPin piece)
        {
            return piece.X + "," + piece.Y + "," + piece.Width + "," + piece.Height;
        }

        [Fact]
        public void PageSizeReachesTheFarEdgesAndAddsTheGripStripBelow()
        {
            var grip = new GripRectangle();
            var pieces = new List<TypeChenPin>() { Host.Piece(1, 4, 4, 100, 50), Host.Piece(2, 104, 4, 60, 80) };
            // The pieces reach x 164 on the right and y 84 at the bottom; the expected page is 160
            // by 84, and the grip strip starts at y 84, 160 wide and 4 high.
            Assert.Equal(new[] { 160f, 84f }, LogicHelper.GetCreatePageSize(4, grip, pieces, 0, 4, PrintingType.块压边));
            Assert.Equal(new[] { 4f, 84f, 160f, 4f }, new[] { grip.X, grip.Y, grip.width, grip.height });
        }

        [Fact]
        public void SheetMarksSitCornerMarginInsideAndLeaveTheBloodLength()
        {
            var marks = LogicHelper.GetObjCornerList(4, 4, 200, 100, 2, 10, 3, 0);
            // With inset 3 the top-left corner sits at (7,7), its marks starting 2 away and
            // running 10 long; the far corners sit 3 inside 204 and 104.
            Assert.Equal("9,7-19,7 7,9-7,19", Text(marks.leftUpCorner));
            Assert.Equal("199,7-189,7 201,9-201,19", Text(marks.rightUpCorner));
            Assert.Equal("9,101-19,101 7,99-7,89", Text(marks.leftDownCorner));
            Assert.Equal("199,101-189,101 201,99-201,89", Text(marks.rightDownCorner));
            // Inset 0 puts the corner at the sheet origin (4,4); a mark length of 0 gives null.
            Assert.Equal("6,4-16,4 4,6-4,16", Text(LogicHelper.GetObjCornerList(4, 4, 200, 100, 2, 10, 0, 0).leftUpCorner));
            Assert.Null(LogicHelper.GetObjCornerList(4, 4, 200, 100, 2, 0, 3, 0));
        }

        [Fact]
        public void OutlineEdgesMoveOutByHalfTheBorder()
        {
            // For piece (10,10,50,30) with border 2, each edge lies 2 outside the piece: x 8 to
            // 62, y 8 to 42.
            Assert.Equal(new[] { "8,8-62,8", "8,42-62,42", "8,8-8,42", "62,8-62,42" },
                LogicHelper.GetObjArround4Lines(Host.Piece(1, 10, 10, 50, 30), 2).Select(Text));
        }

        [Fact]
        public void MnLinesLieOnBothSidesOfEachGap()
        {
            var piece = Host.Piece(1, 10, 10, 124, 84);
            // Gap 4 in a 2 by 2 split: (124 minus 4)/2 = 60 ends the first column at 70 and the
            // gap at 74; (84 minus 4)/2 = 40 gives 50 and 54.
            Assert.Equal(new[] { "70,10-70,94", "74,10-74,94", "10,50-134,50", "10,54-134,54" },
                LogicHelper.GetMnCutLine(piece, 2, 2, 124, 84, 4).Select(Text));
            // Gap 0 leaves one line per split, sized from the passed 120 by 80 rather than from
            // the piece.
            Assert.Equal(new[] { "70,10-70,90", "10,50-130,50" }, LogicHelper.GetMnCutLine(piece, 2, 2, 120, 80, 0).Select(Text));
        }

        [Fact]
        public void CutMarksTraceTheCornersOrReachThePageEdgesForOneSheetAndFineTrim()
        {
            var piece = Host.Piece(1, 20, 20, 40, 80);
            var marks = LogicHelper.GetNullBorderCutLine(piece, 4, 200, 150, eTypeControl.默认);
            // Default marks run along the edges from each corner: 10 across and 20 down for this
            // 40 by 80 piece.
            Assert.Equal("20,20-30,20 20,20-20,40", Text(marks.leftUpCorner));
            Assert.Equal("60,100-50,100 60,100-60,80", Text(marks.rightDownCorner));
            var sheet = LogicHelper.GetDanzhangCornerList(piece, 4, 200, 150);
            // Sheet marks instead reach the page edges: 4, 204 and 154 with margin 4.
            Assert.Equal("20,20-4,20 20,20-20,4", Text(sheet.leftUpCorner));
            Assert.Equal("60,20-204,20 60,20-60,4", Text(sheet.rightUpCorner));
            Assert.Equal("60,100-204,100 60,100-60,154", Text(sheet.rightDownCorner));
            Assert.Equal(Text(sheet.leftDownCorner), Text(LogicHelper.GetNullBorderCutLine(piece, 4, 200, 150, eTypeControl.精修).leftDownCorner));
        }

        [Fact]
        public void CrossesSitMidwayOnTheTopMarksAndInTheGripStrip()
        {
            Assert.Empty(LogicHelper.GetShiZiCutLine(null, 0, 10, new GripRectangle(), 4));
            var page = LogicHelper.GetObjCornerList(4, 4, 200, 100, 0, 10, 0, 0);
            var grip = new GripRectangle() { X = 4, Y = 104, width = 200, height = 4 };
            // The top cross is centred at x 104, midway between 4 and 204, with arms 5 long; the
            // second cross sits at y 106, the middle of the grip strip.
            Assert.Equal(new[] { "99,4-109,4", "104,-1-104,9", "99,106-109,106", "104,101-104,111" },
                LogicHelper.GetShiZiCutLine(page, 0, 10, grip, 4).Select(Text));
            // Without a grip strip, only the top cross remains.
            Assert.Equal(2, LogicHelper.GetShiZiCutLine(page, 0, 10, new GripRectangle(), 4).Count);
        }

        [Fact]
        public void TurnsMoveChildrenLinesAndPictureAndComposeTheRotation()
        {
            var piece = Host.Piece(1, 4, 4, 100, 60);
            piece.coalitionList.Add(Host.Piece(1, 0, 0, 50, 60));
            piece.coalitionList.Add(Host.Piece(1, 50, 0, 50, 60));
            piece.beisCutLine.Add(new CutLine() { startPoint = new CPoint() { X = 50, Y = 0 }, endPoint = new CPoint() { X = 50, Y = 60 } });
            var picture = new Bitmap(100, 60);
            piece.picimage = picture;
            var stored = piece.coalitionList;
            // A right turn stacks the halves, moves the cut line to y 50 and gives a new 60 by 100
            // picture, leaving the old bitmap and the old child objects unchanged.
            LogicHelper.Whirlfile90(piece, eRotate.右旋);
            Assert.Equal(new[] { "0,0,60,50", "0,50,60,50" }, piece.coalitionList.Select(Text));
            Assert.Equal("60,50-0,50", Text(piece.beisCutLine[0]));
            Assert.Equal(new Size(60, 100), piece.picimage.Size);
            Assert.Equal(new Size(100, 60), picture.Size);
            Assert.Equal("0,0,50,60", Text(stored[0]));
            Assert.Equal(eRotate.右旋, piece.eRotate);
            // A left turn undoes it; two more left turns give 旋转180 with the halves in swapped
            // order.
            LogicHelper.Whirlfile90(piece, eRotate.左旋);
            Assert.Equal(new[] { "0,0,50,60", "50,0,50,60" }, piece.coalitionList.Select(Text));
            Assert.Equal("50,0-50,60", Text(piece.beisCutLine[0]));
            Assert.Equal(eRotate.不旋转, piece.eRotate);
            LogicHelper.Whirlfile90(piece, eRotate.左旋);
            LogicHelper.Whirlfile90(piece, eRotate.左旋);
            Assert.Equal(eRotate.旋转180, piece.eRotate);
            Assert.Equal(new[] { "50,0,50,60", "0,0,50,60" }, piece.coalitionList.Select(Text));
        }

        [Fact]
        public void DeepCloneSharesNothingWithTheSource()
        {
            var piece = Host.Piece(1, 4, 4, 100, 60);
            piece.mnList.Add(Host.Piece(1, 0, 0, 50, 60));
            piece.mnList[0].coalitionList.Add(Host.Piece(1, 0, 0, 25, 60));
            piece.mnCutLine.Add(new CutLine() { startPoint = new CPoint() { X = 50, Y = 0 }, endPoint = new CPoint() { X = 50, Y = 60 } });
            piece.picimage = new Bitmap(10, 6);
            var copy = LogicHelper.GetDeepClone(piece);
            // Edits to the copy's nested child and cut point must not reach the source.
            copy.mnList[0].coalitionList[0].X = 9;
            copy.mnCutLine[0].startPoint.X = 9;
            Assert.Equal(0, piece.mnList[0].coalitionList[0].X);
            Assert.Equal(50, piece.mnCutLine[0].startPoint.X);
            Assert.NotSame(piece.picimage, copy.picimage);
            Assert.Equal("4,4,100,60", Text(copy));
        }
    }
}
