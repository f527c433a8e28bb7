/*
 * Pure layout geometry for the canvas: the sheet size and the grip strip under the pieces, corner
 * marks for the sheet and for single pieces, piece outlines, lines between m X n copies, cross
 * marks, and quarter turns of a piece's contents. Every line comes from NewLine, so each result
 * owns its own CPoint objects. Only GetCreatePageSize, which fills the given GripRectangle, and
 * Whirlfile90, which replaces a piece's image, lists and eRotate, change their arguments.
 * GetShiZiCutLine takes the CornerList from GetObjCornerList and the grip that GetCreatePageSize
 * filled, so those two run first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using CYT_Model;

namespace CYT_Business
{
    /// <summary>
    /// 拼版的几何计算
    /// </summary>
    public static class LogicHelper
    {
        /// <summary>
        /// 旋转状态按顺时针四分之一圈排列
        /// </summary>
        private static readonly eRotate[] quarterTurns = { eRotate.不旋转, eRotate.右旋, eRotate.旋转180, eRotate.左旋 };

        /// <summary>
        /// 拼版尺寸：宽从原点到纸样最远的右边，高从原点到纸样最远的下边再加gripValue（纸样边外扩halfBorder）。
        /// 咬口区域贴在纸样下边，与拼版同宽，gripValue高。返回 { 宽, 高 }。
        /// </summary>
        public static float[] GetCreatePageSize(float diffXy, GripRectangle grip, List<TypeChenPin> pieces, float halfBorder, float gripValue, PrintingType type)
        {
            // Starting from diffXy means an empty list gives width 0 and height gripValue, and a
            // piece left of or above diffXy never shrinks the sheet below that origin.
            float right = diffXy;
            float bottom = diffXy;
            foreach (var piece in pieces)
            {
                right = Math.Max(right, piece.X + piece.Width + halfBorder);
                bottom = Math.Max(bottom, piece.Y + piece.Height + halfBorder);
            }
            // Example: diffXy 4, halfBorder 0, gripValue 4, pieces reaching right 228 and bottom
            // 88: grip is (4, 88, 224, 4) and the result is { 224, 88 - 4 + 4 = 88 }.
            grip.X = diffXy;
            grip.Y = bottom;
            grip.width = right - diffXy;
            grip.height = gripValue;
            return new float[] { right - diffXy, bottom - diffXy + gripValue };
        }

        /// <summary>
        /// 画布的四角折角线：区域外扩halfBorder后，每个角向内缩cornerMargin得角位点，
        /// 横线与纵线从角位点先让出bloodLength，再向区域内伸cornerLength。cornerLength不大于0时没有角位，返回null。
        /// </summary>
        public static CornerList GetObjCornerList(float x, float y, float width, float height, float bloodLength, float cornerLength, float cornerMargin, float halfBorder)
        {
            // Callers get null here; GetShiZiCutLine answers null with no crosses.
            if (cornerLength <= 0)
            {
                return null;
            }
            // Example: x 4, y 4, width 600, height 420, halfBorder 0, cornerMargin 2 gives corner
            // points at 6 and 602 across, 6 and 422 down.
            float left = x - halfBorder + cornerMargin;
            float top = y - halfBorder + cornerMargin;
            float right = x + width + halfBorder - cornerMargin;
            float bottom = y + height + halfBorder - cornerMargin;
            // With bloodLength 3 and cornerLength 10 the upper left row line runs on y 6 from 9 to
            // 19, and the right corners mirror this by subtracting, so every mark points into the
            // area.
            float end = bloodLength + cornerLength;
            return new CornerList()
            {
                leftUpCorner = GetCorner(left, top, left + bloodLength, left + end, top + bloodLength, top + end),
                rightUpCorner = GetCorner(right, top, right - bloodLength, right - end, top + bloodLength, top + end),
                leftDownCorner = GetCorner(left, bottom, left + bloodLength, left + end, bottom - bloodLength, bottom - end),
                rightDownCorner = GetCorner(right, bottom, right - bloodLength, right - end, bottom - bloodLength, bottom - end)
            };
        }

        /// <summary>
        /// 啤纸样的四条边（上、下、左、右），向外移halfBorder
        /// </summary>
        public static IList<CutLine> GetObjArround4Lines(TypeChenPin piece, float halfBorder)
        {
            float left = piece.X - halfBorder;
            float top = piece.Y - halfBorder;
            float right = piece.X + piece.Width + halfBorder;
            float bottom = piece.Y + piece.Height + halfBorder;
            // Order is top, bottom, left, right. Example: piece at (104, 4), 124 by 84, halfBorder
            // 0 gives 104,4-228,4; 104,88-228,88; 104,4-104,88; 228,4-228,88.
            return new List<CutLine>()
            {
                NewLine(left, top, right, top),
                NewLine(left, bottom, right, bottom),
                NewLine(left, top, left, bottom),
                NewLine(right, top, right, bottom)
            };
        }

        /// <summary>
        /// m列n行纸样之间的线：每款宽(width - (m-1)*mnMargin)/m，高(height - (n-1)*mnMargin)/n。
        /// 每个间隔的两边各一条贯穿纸样的线，列之间是纵线，行之间是横线；mnMargin为0时两条重合，只给一条。
        /// </summary>
        public static IList<CutLine> GetMnCutLine(TypeChenPin piece, int m, int n, float width, float height, float mnMargin)
        {
            var lines = new List<CutLine>();
            // Example: width 124, m 2, mnMargin 4 gives (124 - 4) / 2 = 60; with m or n of 1 the
            // matching loop adds nothing.
            float itemWidth = (width - (m - 1) * mnMargin) / m;
            float itemHeight = (height - (n - 1) * mnMargin) / n;
            for (int i = 1; i < m; i++)
            {
                // For i = 1 on a piece at X 104: x = 104 + 60 + 0 = 164, and the second line sits
                // at 168; rows follow the same way, giving 44 and 48 for height 84 at Y 4.
                float x = piece.X + i * itemWidth + (i - 1) * mnMargin;
                // Lines span the given width and height, not piece.Width and piece.Height.
                lines.Add(NewLine(x, piece.Y, x, piece.Y + height));
                if (mnMargin > 0)
                    lines.Add(NewLine(x + mnMargin, piece.Y, x + mnMargin, piece.Y + height));
            }
            for (int j = 1; j < n; j++)
            {
                float y = piece.Y + j * itemHeight + (j - 1) * mnMargin;
                lines.Add(NewLine(piece.X, y, piece.X + width, y));
                if (mnMargin > 0)
                    lines.Add(NewLine(piece.X, y + mnMargin, piece.X + width, y + mnMargin));
            }
            return lines;
        }

        /// <summary>
        /// 切纸样的四角线：每个角的横线沿纸样的边伸出宽的四分之一，纵线伸出高的四分之一。
        /// 精修时量杆从纸边量起，四角线就是单张的角位线，伸到拼版的边。
        /// </summary>
        public static CornerList GetNullBorderCutLine(TypeChenPin piece, float diffXy, float vWidth, float vHeight, eTypeControl eType)
        {
            // diffXy, vWidth and vHeight only matter in 精修; other modes draw short marks from the
            // piece's own corners, with no halfBorder or margin.
            if (eType == eTypeControl.精修)
            {
                return GetDanzhangCornerList(piece, diffXy, vWidth, vHeight);
            }
            float right = piece.X + piece.Width;
            float bottom = piece.Y + piece.Height;
            // Example: a 100 by 50 piece at (4, 4) gets row marks 25 long and column marks 12.5
            // long, the upper left ones from 4 to 29 on y 4 and from 4 to 16.5 on x 4.
            float rowLength = piece.Width / 4;
            float cellLength = piece.Height / 4;
            return new CornerList()
            {
                leftUpCorner = GetCorner(piece.X, piece.Y, piece.X, piece.X + rowLength, piece.Y, piece.Y + cellLength),
                rightUpCorner = GetCorner(right, piece.Y, right, right - rowLength, piece.Y, piece.Y + cellLength),
                leftDownCorner = GetCorner(piece.X, bottom, piece.X, piece.X + rowLength, bottom, bottom - cellLength),
                rightDownCorner = GetCorner(right, bottom, right, right - rowLength, bottom, bottom - cellLength)
            };
        }

        /// <summary>
        /// 单张的角位线：从纸样的每个角沿它的边伸到拼版的边，
        /// 左边的角伸到diffXy，右边的角伸到diffXy + vWidth，上边的角伸到diffXy，下边的角伸到diffXy + vHeight。
        /// </summary>
        public static CornerList GetDanzhangCornerList(TypeChenPin piece, float diffXy, float vWidth, float vHeight)
        {
            // Each line starts at the piece's corner and ends at the sheet edge. Example: piece at
            // (104, 4), 124 by 84, diffXy 4, vWidth 224, vHeight 88: the upper left row line runs
            // from 104 back to 4, and its column line is zero length because the piece already
            // touches the top.
            float right = piece.X + piece.Width;
            float bottom = piece.Y + piece.Height;
            float pageRight = diffXy + vWidth;
            float pageBottom = diffXy + vHeight;
            return new CornerList()
            {
                leftUpCorner = GetCorner(piece.X, piece.Y, piece.X, diffXy, piece.Y, diffXy),
                rightUpCorner = GetCorner(right, piece.Y, right, pageRight, piece.Y, diffXy),
                leftDownCorner = GetCorner(piece.X, bottom, piece.X, diffXy, bottom, pageBottom),
                rightDownCorner = GetCorner(right, bottom, right, pageRight, bottom, pageBottom)
            };
        }

        /// <summary>
        /// 十字线：在画布角位的左右正中画两个十字，一个在上边角位的横线上，一个在咬口区域的正中（咬口没有高度时不画）。
        /// 每个十字是一横一纵两条cornerLength长的线。没有角位时返回空的集合。
        /// </summary>
        public static IList<CutLine> GetShiZiCutLine(CornerList page, float cornerMargin, float cornerLength, GripRectangle grip, float gripValue)
        {
            var lines = new List<CutLine>();
            if (page == null)
            {
                return lines;
            }
            // Each cellLine of a CornerList sits on its corner's x, so this is the midpoint
            // between the left and right corner points; with corners at 6 and 602 the crosses
            // centre on 304.
            float centerX = (page.leftUpCorner.cellLine.startPoint.X + page.rightUpCorner.cellLine.startPoint.X) / 2;
            AddCross(lines, centerX, page.leftUpCorner.rowLine.startPoint.Y, cornerLength);
            if (grip.height > 0)
            {
                // The second cross sits halfway down the grip strip; a grip with height 4 at Y 88
                // puts it at 90.
                AddCross(lines, centerX, grip.Y + grip.height / 2, cornerLength);
            }
            return lines;
        }

        /// <summary>
        /// 转动纸样的内容：左旋逆时针90°，右旋顺时针90°，旋转180。图片、连贝与m X n 的纸样（含m X n 纸样里的连贝）的位置与宽高、
        /// 款线与贝线换成新的复制，在内容所占的区域（从0,0到它们最远的右边与下边）里转动；eRotate记下转后的状态。
        /// 纸样本身的宽高不变。
        /// </summary>
        public static void Whirlfile90(TypeChenPin piece, eRotate turn)
        {
            // The quarterTurns order makes the index the number of clockwise quarters: 右旋 1, 旋转180
            // 2, 左旋 3. 不旋转 returns early, leaving eRotate and the image as they were.
            int quarter = Array.IndexOf(quarterTurns, turn);
            if (quarter == 0)
            {
                return;
            }
            // All work is done on a deep copy whose parts are then handed to piece. Clone shares
            // lists and images, so turning in place would also move the children and image of
            // every shallow copy sharing them.
            var copy = GetDeepClone(piece);
            // Only one level of nesting is gathered: mnList items' own coalitionList is included,
            // but deeper lists are not. GetDeepClone makes each child a separate object, so none
            // is turned twice.
            var children = copy.coalitionList.Concat(copy.mnList).Concat(copy.mnList.SelectMany(item => item.coalitionList)).ToList();
            var points = copy.mnCutLine.Concat(copy.beisCutLine).SelectMany(line => new[] { line.startPoint, line.endPoint }).ToList();
            // The frame is the furthest right and bottom reached by any child or line point; with
            // no children and no lines both are 0.
            float frameWidth = children.Select(item => item.X + item.Width).Concat(points.Select(point => point.X)).DefaultIfEmpty(0).Max();
            float frameHeight = children.Select(item => item.Y + item.Height).Concat(points.Select(point => point.Y)).DefaultIfEmpty(0).Max();
            foreach (var item in children)
            {
                // Turning two opposite corners and taking the min and abs gives the turned box.
                // Example: frame 100 by 60, child (50, 0, 50, 60), one right quarter: (50, 0) goes
                // to (60, 50) and (100, 60) to (0, 100), so the child becomes (0, 50, 60, 50).
                PointF first = TurnPoint(item.X, item.Y, frameWidth, frameHeight, quarter);
                PointF second = TurnPoint(item.X + item.Width, item.Y + item.Height, frameWidth, frameHeight, quarter);
                item.X = Math.Min(first.X, second.X);
                item.Y = Math.Min(first.Y, second.Y);
                item.Width = Math.Abs(first.X - second.X);
                item.Height = Math.Abs(first.Y - second.Y);
            }
            // Each CPoint is moved once, since the copied lines were built by NewLine and share no
            // points.
            foreach (var point in points)
            {
                PointF turned = TurnPoint(point.X, point.Y, frameWidth, frameHeight, quarter);
                point.X = turned.X;
                point.Y = turned.Y;
            }
            if (copy.picimage != null)
            {
                // Rotate90FlipNone turns clockwise, matching quarter 1.
                copy.picimage.RotateFlip(quarter == 1 ? RotateFlipType.Rotate90FlipNone : quarter == 2 ? RotateFlipType.Rotate180FlipNone : RotateFlipType.Rotate270FlipNone);
            }
            piece.picimage = copy.picimage;
            piece.coalitionList = copy.coalitionList;
            piece.mnList = copy.mnList;
            piece.mnCutLine = copy.mnCutLine;
            piece.beisCutLine = copy.beisCutLine;
            // Turns add up modulo 4: a piece at 右旋 (1) turned 旋转180 (2) ends at index 3, 左旋; 左旋
            // then 右旋 returns to 不旋转.
            piece.eRotate = quarterTurns[(Array.IndexOf(quarterTurns, piece.eRotate) + quarter) % 4];
        }

        /// <summary>
        /// 深复制：连贝、m X n 的纸样、款线、贝线与图片都是新的，不与原纸样共用
        /// </summary>
        public static TypeChenPin GetDeepClone(TypeChenPin piece)
        {
            var copy = piece.Clone();
            // Recurses through coalitionList and mnList at every depth. Each of the four lists
            // must be non-null, because Select throws ArgumentNullException on null.
            copy.coalitionList = piece.coalitionList.Select(GetDeepClone).ToList();
            copy.mnList = piece.mnList.Select(GetDeepClone).ToList();
            copy.mnCutLine = piece.mnCutLine.Select(line => NewLine(line.startPoint.X, line.startPoint.Y, line.endPoint.X, line.endPoint.Y)).ToList();
            copy.beisCutLine = piece.beisCutLine.Select(line => NewLine(line.startPoint.X, line.startPoint.Y, line.endPoint.X, line.endPoint.Y)).ToList();
            if (piece.picimage != null)
                copy.picimage = (Image)piece.picimage.Clone();
            if (piece.fristImage != null)
                copy.fristImage = (Image)piece.fristImage.Clone();
            return copy;
        }

        /// <summary>
        /// 区域里的点按顺时针转quarter个90°后的位置，区域宽高随之交换
        /// </summary>
        private static PointF TurnPoint(float x, float y, float frameWidth, float frameHeight, int quarter)
        {
            // After quarter 1 or 3 the frame is frameHeight wide and frameWidth tall. The default
            // case handles quarter 3: in a 100 by 60 frame, (50, 0) goes to (0, 50).
            switch (quarter)
            {
                case 1:
                    return new PointF(frameHeight - y, x);
                case 2:
                    return new PointF(frameWidth - x, frameHeight - y);
                default:
                    return new PointF(y, frameWidth - x);
            }
        }

        /// <summary>
        /// 一个角位：横线在y上从rowStart到rowEnd，纵线在x上从cellStart到cellEnd
        /// </summary>
        private static Corner GetCorner(float x, float y, float rowStart, float rowEnd, float cellStart, float cellEnd)
        {
            return new Corner()
            {
                rowLine = NewLine(rowStart, y, rowEnd, y),
                cellLine = NewLine(x, cellStart, x, cellEnd)
            };
        }

        /// <summary>
        /// 以(x, y)为中心，一横一纵两条length长的线
        /// </summary>
        private static void AddCross(IList<CutLine> lines, float x, float y, float length)
        {
            // Both strokes are centred on (x, y); length 10 reaches from 5 before to 5 after.
            lines.Add(NewLine(x - length / 2, y, x + length / 2, y));
            lines.Add(NewLine(x, y - length / 2, x, y + length / 2));
        }

        private static CutLine NewLine(float x1, float y1, float x2, float y2)
        {
            // position is left at its default, the first Position member.
            return new CutLine()
            {
                startPoint = new CPoint() { X = x1, Y = y1 },
                endPoint = new CPoint() { X = x2, Y = y2 }
            };
        }
    }
}
