/*
 * Lays out rectangular paper items (TypeChenPin) on a resizable sheet inside a PictureBox, and
 * lets the user drag, snap, rotate, split and remove them. pb_draw_Paint is the hub: each repaint
 * recomputes vWidth, vHeight, gripRectangle, bigPageCornerList and the three line lists from
 * typeChenPinList, and other handlers read those back after forcing a repaint with Refresh. Three
 * labels serve as resize handles for cutlineWidth and cutLinetHeight. Item drags run
 * DrawAotoGuideLine, then AutoPutdown, then IsCanPutDown, which accepts or reverts the drop.
 * Results reach the host through the OnSizeCompute, OnPutStatusChange, dgDragToList and
 * fireefreshLable events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using CYT_Business;
using CYT_Model;

namespace MiriZo
{
    /// <summary>
    /// The fields below are shared between the paint handler and the mouse handlers. Paint writes
    /// vWidth, vHeight, gripRectangle, bigPageCornerList and the line lists, and the drag, resize
    /// and split code reads them back, so they hold whatever the most recent paint computed rather
    /// than being kept up to date on their own.
    /// </summary>
    public class ControlDraw : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// 需要判断是否可以大于等于此值
        /// </summary>
        public float vWidth;

        /// <summary>
        /// 需要判断是否可以大于等于此值
        /// </summary>
        public float vHeight;

        /// <summary>
        /// Cleared near the end of every paint and then replaced by LogicHelper.GetShiZiCutLine
        /// when gripRectangle is not null. Each line is drawn with a solid black pen, and its
        /// contents are only meaningful after a paint has run.
        /// </summary>
        public IList<CutLine> shiziCutLine = new List<CutLine>();
        /// <summary>
        /// 导航线的集合
        /// </summary>
        public IList<CutLine> guideLine = new List<CutLine>();

        /// <summary>
        /// Compared against beis and mn all through the paint code. A value equal to 1 selects the
        /// branches that treat an entry as one unit, and any other value selects the branches that
        /// walk coalitionList or mnList and place each child at the parent's position plus its own
        /// offset.
        /// </summary>
        private const int bei = 1;

        /// <summary>
        /// Clearance used by IsCanPutDown and IsCanWhirl. A corner of a moved or rotated item that
        /// lands strictly inside another item's rectangle, grown by zhiBorder on every side, blocks
        /// the action. With 0, only corners strictly inside another item count, so items may touch
        /// edge to edge.
        /// </summary>
        public float zhiBorder;

        /// <summary>
        /// 把条长度
        /// </summary>
        public float bloodLength;

        public bool bieChengPin;

        /// <summary>
        /// Replaced with a new instance on every paint that has items, and then handed to
        /// LogicHelper.GetCreatePageSize before its X, Y, width and height are used to fill the
        /// gray strip. DoMoveing and LockDragArea add 10 units of allowance when its width or
        /// height is exactly 10.
        /// </summary>
        public GripRectangle gripRectangle = new GripRectangle();

        /// <summary>
        /// Taken off the bottom of the usable area: IsCanPutDown rejects items whose bottom edge
        /// passes diffXy + cutLinetHeight - gripValue, and DrawAotoGuideLine shrinks the sheet
        /// rectangle it snaps to by the same amount. It is also passed to the page-size and shizi
        /// line helpers.
        /// </summary>
        public float gripValue = 4;

        /// <summary>
        /// When true, dragging a resize handle cannot shrink the area below the last painted vWidth
        /// or vHeight plus the grip allowance, so the sheet never becomes smaller than the layout
        /// that is already placed.
        /// </summary>
        public bool isManuWT;

        /// <summary>
        /// Only read when the page size is computed in pb_draw_Paint, where it is passed to
        /// LogicHelper.GetCreatePageSize.
        /// </summary>
        public PrintingType printingType = PrintingType.块压边;
        /// <summary>
        /// 角位长度
        /// </summary>
        public float cornerLength;
        /// <summary>
        /// 角位距离纸边距
        /// </summary>
        public float cornerMargin;

        /// <summary>
        /// Steers corner drawing: 精修 passes a zero corner margin for the sheet's four corners, 单张
        /// adds an extra GetDanzhangCornerList result for every unit, and the value is also
        /// forwarded to each GetNullBorderCutLine call.
        /// </summary>
        public eTypeControl eType = eTypeControl.默认;

        public string bieType = "啤异型";


        /// <summary>
        /// Created in ControlDraw_Load, cleared at the start of every paint and refilled with one
        /// corner set per drawn unit that is not isBie. Paint calls Clear on it, so it has to exist
        /// before the first paint reaches that point.
        /// </summary>
        public IList<CornerList> objItemCornerList;
        /// <summary>
        /// Rebuilt on every paint from the isBie items: their outline lines plus their mn and beis
        /// lines, translated into sheet coordinates. Some of these lines are drawn and some are
        /// only collected.
        /// </summary>
        public IList<CutLine> insideCutLine = new List<CutLine>();

        /// <summary>
        /// Snap threshold used by AutoPutdown, compared per axis with a strict less-than. With a
        /// threshold of 5, a corner 4 units from a guide line snaps and one 5 units away does not.
        /// A value of 0 or less turns snapping off, since an absolute distance is never below 0.
        /// </summary>
        public float aotoDownValue;

        /// <summary>
        /// Handles only the Up arrow, and only while an item is selected: that item's Y drops by
        /// one unit, the sheet repaints, and returning true marks the key as processed. Every other
        /// key, and Up with no selection, goes to the base implementation.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // listIndex -1 means no item is selected, so indexing typeChenPinList here would
            // throw.
            if (listIndex != -1)
                if (keyData == Keys.Up)
                {
                    typeChenPinList[listIndex].Y--;
                    pb_draw.Refresh();
                    return true;
                }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Returns the selected item by index. Reading it while listIndex is -1 throws
        /// ArgumentOutOfRangeException from the list indexer.
        /// </summary>
        public TypeChenPin moveObj { get { return typeChenPinList[listIndex]; } }

        /// <summary>
        /// 移动点与picturebox的差值
        /// </summary>
        public Point diffPoint { get; set; }

        /// <summary>
        /// NewW and NewH hold the size reached by the last resize-handle drag. MoveCut places the
        /// handle labels from them, so they must stay in step with cutlineWidth and cutLinetHeight,
        /// as Refreash1 and LockDragArea keep them.
        /// </summary>
        private float NewW;
        private float NewH;
        public float cutlineWidth;
        public float cutLinetHeight;
        /// <summary>
        /// Set by both the resize handles and the item drag on pb_draw. pb_draw_MouseMove only
        /// moves an item while this is true and listIndex is not -1.
        /// </summary>
        private bool isMoveing;
        /// <summary>
        /// Pointer position at the handle press, measured in the handle label's own coordinates. Dx
        /// is float and Dy is int, and both are subtracted from later move positions on the same
        /// label.
        /// </summary>
        private float Dx;
        private int Dy;
        /// <summary>
        /// Area size at the moment a handle was pressed. DoMoveing adds the pointer travel to these
        /// values, not to the current size, so jitter does not build up during a drag.
        /// </summary>
        private float OldW;
        private float OldH;
        /// <summary>
        /// Set by DrawAotoGuideLine to the moving-corner and matching-corner pair with the smallest
        /// distance. AutoPutdown reads its movePoint.position, so AutoPutdown only has valid data
        /// after DrawAotoGuideLine has produced the two guide lines.
        /// </summary>
        private CPointPair leastPointPair;

        /// <summary>
        /// Returns true as soon as any placed item has isJiaJi set, and false for a null or empty
        /// list. hasXianchanggense, hasGenyang and hasDandao below run the same scan over 现场跟色, 跟样
        /// and 单刀.
        /// </summary>
        public bool hasJiaji
        {
            get
            {
                if (typeChenPinList == null) return false;
                foreach (var objItem in typeChenPinList)
                {
                    if (objItem.isJiaJi) return true;
                }
                return false;
            }
        }

        public bool hasXianchanggense
        {
            get
            {
                if (typeChenPinList == null) return false;
                foreach (var objItem in typeChenPinList)
                {
                    if (objItem.现场跟色) return true;
                }
                return false;
            }
        }


        public bool hasGenyang
        {
            get
            {
                if (typeChenPinList == null) return false;
                foreach (var objItem in typeChenPinList)
                {
                    if (objItem.跟样) return true;
                }
                return false;
            }
        }



        public bool hasDandao
        {
            get
            {
                if (typeChenPinList == null) return false;
                foreach (var objItem in typeChenPinList)
                {
                    if (objItem.单刀) return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The items currently on the sheet, in the order used for hit testing and drawing.
        /// Refreash1, InitPinObj, DrawPic and DragOutSizePic replace the whole list, and it stays
        /// null until ControlDraw_Load runs.
        /// </summary>
        public List<TypeChenPin> typeChenPinList { get; set; }

        /// <summary>
        /// Fixed at 0, so every plus or minus halfBorder offset in the drawing, guide-line and snap
        /// code adds nothing. For the same reason RightHC.Top comes out at exactly half of
        /// RightDownHc.Top.
        /// </summary>
        private float halfBorder { get { return 0; } }


        /// <summary>
        /// Fixed inset of 4 between the PictureBox origin and the sheet. Every rectangle is drawn
        /// from (4, 4), items cannot be placed left of or above that point, and each handle sits at
        /// size + 4.
        /// </summary>
        public float diffXy { get { return 4; } }

        /// <summary>
        /// Index into typeChenPinList of the selected item, or -1. Set by pb_draw_MouseDown and the
        /// right-click handler, and reset to -1 by Refreash1, GetObjFromList and RemoveListObj.
        /// </summary>
        public int listIndex = -1;

        /// <summary>
        /// Recomputed on every paint from the current area or page size and used for the four black
        /// corner marks. GetShiZiCutLine also receives it.
        /// </summary>
        public CornerList bigPageCornerList { get; set; }


        /// <summary>
        /// 拖转区域能拖到的最小宽度
        /// </summary>
        public float MinWidth { get; set; }
        /// <summary>
        /// 拖转区域能拖到的最小高度
        /// </summary>
        public float MinHeight { get; set; }

        /// <summary>
        /// 拖转区域能拖到的最大宽度
        /// </summary>
        public float MaxWidth { get; set; }
        /// <summary>
        /// 拖转区域能拖到的最大高度
        /// </summary>
        public float MaxHeight { get; set; }

        /// <summary>
        /// Margin passed to every LogicHelper.GetMnCutLine call when the lines that divide an m by
        /// n item are built.
        /// </summary>
        public float mnMargin { get; set; }


        /// <summary>
        /// Only builds the child controls. typeChenPinList and objItemCornerList stay null until
        /// the Load event runs.
        /// </summary>
        public ControlDraw()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters here: objItemCornerList must exist before Refreash1, because Refreash1
        /// calls pb_draw.Refresh, which paints at once and clears that list.
        /// </summary>
        private void ControlDraw_Load(object sender, EventArgs e)
        {
            // Marks the thread running Load as a background thread, so that thread alone does not
            // keep the process running.
            System.Threading.Thread.CurrentThread.IsBackground = true;
            // pb_draw is added to Controls first and so sits on top of the z-order. Bringing the
            // size label and the three handle labels to the front is what keeps them visible and
            // clickable over it.
            SizeShow.BringToFront();
            RightHC.BringToFront();
            DownHc.BringToFront();
            RightDownHc.BringToFront();
            objItemCornerList = new List<CornerList>();
            // Refreash1 resets the area to its maximum and places the handles. InitPinObj then
            // resets the guide lines and the item list again before the first full paint.
            Refreash1();
            InitPinObj();
        }

        /// <summary>
        /// 初始化角位纸样
        /// </summary>
        private void InitPinObj()
        {
            // Both lists are replaced rather than cleared, so any reference a caller kept to the
            // old lists no longer reflects the control.
            guideLine = new List<CutLine>();
            typeChenPinList = new List<TypeChenPin>();
            pb_draw.Refresh();
        }

        /// <summary>
        /// 清除区域的小刀纸样直接调用此方法
        /// </summary>
        public void Refreash1()
        {
            // Empties the sheet and resets the area to MaxWidth by MaxHeight. For example,
            // MaxWidth 200 and MaxHeight 150 put RightDownHc at (204, 154), RightHC at (204, 77)
            // and DownHc at (102, 154); the halving is integer division on the label's int
            // coordinate.
            typeChenPinList = new List<TypeChenPin>();
            listIndex = -1;
            cutlineWidth = MaxWidth;
            cutLinetHeight = MaxHeight;
            NewW = cutlineWidth;
            NewH = cutLinetHeight;
            // Convert.ToInt16 rounds the float to the nearest whole number and throws
            // OverflowException when the value goes past 32767.
            RightDownHc.Left = Convert.ToInt16(cutlineWidth + diffXy);
            RightDownHc.Top = Convert.ToInt16(cutLinetHeight + diffXy);
            RightHC.Left = RightDownHc.Left;
            RightHC.Top = Convert.ToInt16(RightDownHc.Top / 2 - halfBorder);
            DownHc.Left = Convert.ToInt16(RightDownHc.Left / 2 - halfBorder);
            DownHc.Top = RightDownHc.Top;
            // Dropping any pending outside drag means the next pb_draw_MouseUp treats the release
            // as an ordinary in-sheet move.
            DragOutSize = null;
            pb_draw.Refresh();
        }

        public void pb_draw_Paint(object sender, PaintEventArgs e)
        {
            // Both collections are cleared first so that after each paint they hold only what this
            // paint produced. Code that reads them between paints sees the latest layout.
            insideCutLine.Clear();
            objItemCornerList.Clear();
            // Red outlines the largest allowed area and dim gray the current area set by the
            // handles. Both start at the (4, 4) inset.
            e.Graphics.DrawRectangle(Pens.Red, diffXy, diffXy, MaxWidth, MaxHeight);
            e.Graphics.DrawRectangle(Pens.DimGray, diffXy, diffXy, cutlineWidth, cutLinetHeight);
            float newCutlineWidth = cutlineWidth;
            float newCutLinetHeight = cutLinetHeight;

            // With no items the reported size is the handle area itself. Otherwise the page size
            // returned by GetCreatePageSize overrides it below and is drawn in orange.
            vWidth = cutlineWidth;
            vHeight = cutLinetHeight;
            if (typeChenPinList.Count != 0)
            {
                // A new GripRectangle each time keeps values from an earlier paint from leaking
                // into this one. The helper's result array gives width at index 0 and height at
                // index 1.
                gripRectangle = new GripRectangle();
                float[] pageSize = LogicHelper.GetCreatePageSize(diffXy, gripRectangle, typeChenPinList, halfBorder, gripValue, this.printingType);   //根据来料尺寸，确定实际刀刃 加上A串的画布
                vWidth = pageSize[0];
                vHeight = pageSize[1];
                e.Graphics.DrawRectangle(Pens.Orange, diffXy, diffXy, vWidth, vHeight);
                e.Graphics.FillRectangle(Brushes.Gray, gripRectangle.X, gripRectangle.Y, gripRectangle.width, gripRectangle.height);
                newCutlineWidth = vWidth;
                newCutLinetHeight = vHeight;
            }
            // The corner marks follow the orange page size when items exist and the dim gray area
            // otherwise. In 精修 mode the corner margin passed in is 0.
            bigPageCornerList = LogicHelper.GetObjCornerList(diffXy, diffXy, newCutlineWidth, newCutLinetHeight, bloodLength, cornerLength, eType == eTypeControl.精修 ? 0 : cornerMargin, halfBorder);
            if (bigPageCornerList != null)  //画出画布的四角折角线
            {
                Corner leftUp = bigPageCornerList.leftUpCorner;
                e.Graphics.DrawLine(Pens.Black, leftUp.rowLine.startPoint.X, leftUp.rowLine.startPoint.Y, leftUp.rowLine.endPoint.X, leftUp.rowLine.endPoint.Y);
                e.Graphics.DrawLine(Pens.Black, leftUp.cellLine.startPoint.X, leftUp.cellLine.startPoint.Y, leftUp.cellLine.endPoint.X, leftUp.cellLine.endPoint.Y);
                Corner leftDown = bigPageCornerList.leftDownCorner;
                // Keeps the size label 20 units to the right of the start of the top-left corner's
                // cellLine, so it moves with the sheet corner.
                this.SizeShow.Location = new Point(Convert.ToInt16(leftUp.cellLine.startPoint.X + 20), Convert.ToInt16(leftUp.cellLine.startPoint.Y));
                e.Graphics.DrawLine(Pens.Black, leftDown.rowLine.startPoint.X, leftDown.rowLine.startPoint.Y, leftDown.rowLine.endPoint.X, leftDown.rowLine.endPoint.Y);
                e.Graphics.DrawLine(Pens.Black, leftDown.cellLine.startPoint.X, leftDown.cellLine.startPoint.Y, leftDown.cellLine.endPoint.X, leftDown.cellLine.endPoint.Y);
                Corner rightUp = bigPageCornerList.rightUpCorner;
                e.Graphics.DrawLine(Pens.Black, rightUp.rowLine.startPoint.X, rightUp.rowLine.startPoint.Y, rightUp.rowLine.endPoint.X, rightUp.rowLine.endPoint.Y);
                e.Graphics.DrawLine(Pens.Black, rightUp.cellLine.startPoint.X, rightUp.cellLine.startPoint.Y, rightUp.cellLine.endPoint.X, rightUp.cellLine.endPoint.Y);
                Corner rightDown = bigPageCornerList.rightDownCorner;
                e.Graphics.DrawLine(Pens.Black, rightDown.rowLine.startPoint.X, rightDown.rowLine.startPoint.Y, rightDown.rowLine.endPoint.X, rightDown.rowLine.endPoint.Y);
                e.Graphics.DrawLine(Pens.Black, rightDown.cellLine.startPoint.X, rightDown.cellLine.startPoint.Y, rightDown.cellLine.endPoint.X, rightDown.cellLine.endPoint.Y);
            }
            // The DashDot style only applies to this first pen. The loop disposes it and creates
            // plain pens, and whichever pen is current after the loop is also used for the drag
            // preview and disposed at the end.
            Pen donepen = new Pen(Color.Black);
            donepen.DashStyle = DashStyle.DashDot;
            Graphics g = e.Graphics;

            //画原始图
            for (int i = 0; i < typeChenPinList.Count; i++)
            {
                donepen.Dispose();
                // Items flagged 单刀 are drawn in red and all others in black. The pen is rebuilt
                // for each item so the colour follows that item's flag.
                if (typeChenPinList[i].单刀)
                {
                    donepen = new Pen(Color.Red);
                }
                else
                {
                    donepen = new Pen(Color.Black);
                }
                //过去已经存在的小刀本身
                typeChenPinList[i].isPuted = true;
                // The image is stretched to the item's Width and Height, so after a 90 degree
                // rotation swaps them the image is drawn at the new aspect.
                if (typeChenPinList[i].picimage != null)
                    g.DrawImage(typeChenPinList[i].picimage, typeChenPinList[i].X, typeChenPinList[i].Y, typeChenPinList[i].Width, typeChenPinList[i].Height);
                // isBie items that are not 单刀 get their outline lines from GetObjArround4Lines.
                // These are both drawn and collected into insideCutLine.
                if (typeChenPinList[i].isBie && !typeChenPinList[i].单刀)
                {
                    IList<CutLine> cutLines = LogicHelper.GetObjArround4Lines(typeChenPinList[i], halfBorder);   //根据小刀的尺寸画出连扳之外的 折色/啤边
                    for (int j = 0; j < cutLines.Count; j++)
                    {
                        e.Graphics.DrawLine(donepen, cutLines[j].startPoint.X, cutLines[j].startPoint.Y, cutLines[j].endPoint.X, cutLines[j].endPoint.Y);
                        insideCutLine.Add(cutLines[j]);
                    }
                    // When beis is not 1, the item's stored mnCutLine and beisCutLine hold offsets
                    // relative to the item. Adding the item's X and Y turns them into sheet
                    // coordinates; these lines are collected but not drawn.
                    if (typeChenPinList[i].beis != bei)  //纸样有连贝
                    {
                        if (typeChenPinList[i].mn != bei && typeChenPinList[i].isblockPack && typeChenPinList[i].mnCutLine != null && typeChenPinList[i].mnCutLine.Count > 0)//将一块的纸样打散，画出四角位线   过去已经存在的小刀 根据螺杆绘制出 边款线
                        {
                            for (int k = 0; k < typeChenPinList[i].mnCutLine.Count; k++)
                            {
                                CutLine tmpLine = typeChenPinList[i].mnCutLine[k];
                                CutLine line = new CutLine()
                                {
                                    startPoint = new CPoint { X = tmpLine.startPoint.X + typeChenPinList[i].X, Y = tmpLine.startPoint.Y + typeChenPinList[i].Y },
                                    endPoint = new CPoint { X = tmpLine.endPoint.X + typeChenPinList[i].X, Y = tmpLine.endPoint.Y + typeChenPinList[i].Y }
                                };
                                insideCutLine.Add(line);
                            }
                        }
                        // Each coalitionList child is cloned, and the clone's position becomes the
                        // parent's position plus the child's offset. Only children with mn above 1
                        // and isblockPack set produce GetMnCutLine lines, which are drawn and
                        // collected.
                        IList<TypeChenPin> typeChenPins = typeChenPinList[i].coalitionList;     //将一条连扳打散成连片 然后把连片的纸样一块块的打散无连扳
                        for (int p = 0; p < typeChenPins.Count; p++)
                        {
                            var typeChenPin = typeChenPins[p].Clone();
                            if (typeChenPin.mn > 1 && typeChenPin.isblockPack)
                            {
                                typeChenPin.X = typeChenPinList[i].X + typeChenPin.X;
                                typeChenPin.Y = typeChenPinList[i].Y + typeChenPin.Y;
                                IList<CutLine> cutLine = LogicHelper.GetMnCutLine(typeChenPin, typeChenPin.m, typeChenPin.n, typeChenPin.Width, typeChenPin.Height, mnMargin); //一块一块的打散纸样
                                for (int k = 0; k < cutLine.Count; k++)
                                {
                                    insideCutLine.Add(cutLine[k]);
                                    e.Graphics.DrawLine(donepen, cutLine[k].startPoint.X, cutLine[k].startPoint.Y, cutLine[k].endPoint.X, cutLine[k].endPoint.Y);
                                }
                            }
                        }

                        // In this branch beisCutLine lines are only collected when the item also
                        // has isblockPack set.
                        var tmpCutLine = typeChenPinList[i].beisCutLine;
                        if (tmpCutLine != null && typeChenPinList[i].isblockPack && tmpCutLine.Count > 0)   //已经连贝后画出边款连线
                        {
                            for (int k = 0; k < tmpCutLine.Count; k++)
                            {
                                CutLine tmpLine = tmpCutLine[k];
                                CutLine line = new CutLine()
                                {
                                    startPoint = new CPoint { X = tmpLine.startPoint.X + typeChenPinList[i].X, Y = tmpLine.startPoint.Y + typeChenPinList[i].Y },
                                    endPoint = new CPoint { X = tmpLine.endPoint.X + typeChenPinList[i].X, Y = tmpLine.endPoint.Y + typeChenPinList[i].Y }
                                };
                                insideCutLine.Add(line);
                            }
                        }
                    }
                    else if (typeChenPinList[i].mn > 1 && typeChenPinList[i].isblockPack)   //纸样份数大于1 打散连片
                    {
                        var typeChenPin = typeChenPinList[i];
                        IList<CutLine> cutLine = LogicHelper.GetMnCutLine(typeChenPin, typeChenPin.m, typeChenPin.n, typeChenPin.Width, typeChenPin.Height, mnMargin);
                        for (int k = 0; k < cutLine.Count; k++)
                        {
                            insideCutLine.Add(cutLine[k]);
                            e.Graphics.DrawLine(donepen, cutLine[k].startPoint.X, cutLine[k].startPoint.Y, cutLine[k].endPoint.X, cutLine[k].endPoint.Y);
                        }
                    }
                }
                if (halfBorder != 0) //如果显示四角位的线
                {
                    IList<CutLine> cutLines = LogicHelper.GetObjArround4Lines(typeChenPinList[i], halfBorder);
                    for (int j = 0; j < cutLines.Count; j++)
                    {
                        e.Graphics.DrawLine(donepen, cutLines[j].startPoint.X, cutLines[j].startPoint.Y, cutLines[j].endPoint.X, cutLines[j].endPoint.Y);
                        insideCutLine.Add(cutLines[j]);
                    }
                    if (typeChenPinList[i].beis != bei)
                    {
                        if (typeChenPinList[i].mn != bei && typeChenPinList[i].isblockPack && typeChenPinList[i].mnCutLine != null && typeChenPinList[i].mnCutLine.Count > 0)
                        {

                            for (int k = 0; k < typeChenPinList[i].mnCutLine.Count; k++)
                            {
                                CutLine tmpLine = typeChenPinList[i].mnCutLine[k];
                                CutLine line = new CutLine()
                                {
                                    startPoint = new CPoint { X = tmpLine.startPoint.X + typeChenPinList[i].X, Y = tmpLine.startPoint.Y + typeChenPinList[i].Y },
                                    endPoint = new CPoint { X = tmpLine.endPoint.X + typeChenPinList[i].X, Y = tmpLine.endPoint.Y + typeChenPinList[i].Y }
                                };
                                insideCutLine.Add(line);
                            }
                        }
                        IList<TypeChenPin> typeChenPins = typeChenPinList[i].coalitionList;
                        for (int p = 0; p < typeChenPins.Count; p++)
                        {
                            var typeChenPin = typeChenPins[p].Clone();
                            if (typeChenPin.mn > 1 && typeChenPin.isblockPack)
                            {
                                typeChenPin.X = typeChenPinList[i].X + typeChenPin.X;
                                typeChenPin.Y = typeChenPinList[i].Y + typeChenPin.Y;
                                IList<CutLine> cutLine = LogicHelper.GetMnCutLine(typeChenPin, typeChenPin.m, typeChenPin.n, typeChenPin.Width, typeChenPin.Height, mnMargin);
                                for (int k = 0; k < cutLine.Count; k++)
                                {
                                    insideCutLine.Add(cutLine[k]);
                                    e.Graphics.DrawLine(donepen, cutLine[k].startPoint.X, cutLine[k].startPoint.Y, cutLine[k].endPoint.X, cutLine[k].endPoint.Y);
                                }
                            }
                        }

                        var tmpCutLine = typeChenPinList[i].beisCutLine;
                        if (tmpCutLine != null && tmpCutLine.Count > 0)
                        {
                            for (int k = 0; k < tmpCutLine.Count; k++)
                            {
                                CutLine tmpLine = tmpCutLine[k];
                                CutLine line = new CutLine()
                                {
                                    startPoint = new CPoint { X = tmpLine.startPoint.X + typeChenPinList[i].X, Y = tmpLine.startPoint.Y + typeChenPinList[i].Y },
                                    endPoint = new CPoint { X = tmpLine.endPoint.X + typeChenPinList[i].X, Y = tmpLine.endPoint.Y + typeChenPinList[i].Y }
                                };
                                insideCutLine.Add(line);
                            }
                        }
                    }
                    else if (typeChenPinList[i].mn > 1 && typeChenPinList[i].isblockPack)
                    {
                        var typeChenPin = typeChenPinList[i];
                        IList<CutLine> cutLine = LogicHelper.GetMnCutLine(typeChenPin, typeChenPin.m, typeChenPin.n, typeChenPin.Width, typeChenPin.Height, mnMargin);
                        for (int k = 0; k < cutLine.Count; k++)
                        {
                            insideCutLine.Add(cutLine[k]);
                            e.Graphics.DrawLine(donepen, cutLine[k].startPoint.X, cutLine[k].startPoint.Y, cutLine[k].endPoint.X, cutLine[k].endPoint.Y);
                        }
                    }
                }
                else if (!typeChenPinList[i].isBie)
                {
                    if (typeChenPinList[i].beis == bei)
                    {
                        // The simplest case, one unit with no children. Its corner marks use a
                        // fresh red pen that is disposed right away, not the per-item pen.
                        if (typeChenPinList[i].mn == bei)
                        {
                            //直接把小刀纸样，四角的线画出来，mm量杆微调时用到的线
                            CornerList cornerList = LogicHelper.GetNullBorderCutLine(typeChenPinList[i], diffXy, vWidth, vHeight, eType);
                            if (cornerList != null && !typeChenPinList[i].单刀)
                            {
                                objItemCornerList.Add(cornerList);
                                Corner leftUp = cornerList.leftUpCorner;
                                Pen pen = new Pen(Color.Red);
                                e.Graphics.DrawLine(pen, leftUp.rowLine.startPoint.X, leftUp.rowLine.startPoint.Y, leftUp.rowLine.endPoint.X, leftUp.rowLine.endPoint.Y);
                                e.Graphics.DrawLine(pen, leftUp.cellLine.startPoint.X, leftUp.cellLine.startPoint.Y, leftUp.cellLine.endPoint.X, leftUp.cellLine.endPoint.Y);
                                Corner leftDown = cornerList.leftDownCorner;
                                e.Graphics.DrawLine(pen, leftDown.rowLine.startPoint.X, leftDown.rowLine.startPoint.Y, leftDown.rowLine.endPoint.X, leftDown.rowLine.endPoint.Y);
                                e.Graphics.DrawLine(pen, leftDown.cellLine.startPoint.X, leftDown.cellLine.startPoint.Y, leftDown.cellLine.endPoint.X, leftDown.cellLine.endPoint.Y);
                                Corner rightUp = cornerList.rightUpCorner;
                                e.Graphics.DrawLine(pen, rightUp.rowLine.startPoint.X, rightUp.rowLine.startPoint.Y, rightUp.rowLine.endPoint.X, rightUp.rowLine.endPoint.Y);
                                e.Graphics.DrawLine(pen, rightUp.cellLine.startPoint.X, rightUp.cellLine.startPoint.Y, rightUp.cellLine.endPoint.X, rightUp.cellLine.endPoint.Y);
                                Corner rightDown = cornerList.rightDownCorner;
                                e.Graphics.DrawLine(pen, rightDown.rowLine.startPoint.X, rightDown.rowLine.startPoint.Y, rightDown.rowLine.endPoint.X, rightDown.rowLine.endPoint.Y);
                                e.Graphics.DrawLine(pen, rightDown.cellLine.startPoint.X, rightDown.cellLine.startPoint.Y, rightDown.cellLine.endPoint.X, rightDown.cellLine.endPoint.Y);
                                pen.Dispose();
                            }
                            // In 单张 mode an extra corner set is stored for the unit whether or not
                            // it is 单刀, but it is not drawn.
                            if (eType == eTypeControl.单张)
                            {
                                CornerList cornerList2 = LogicHelper.GetDanzhangCornerList(typeChenPinList[i], diffXy, vWidth, vHeight);
                                objItemCornerList.Add(cornerList2);
                            }
                        }
                        else
                        {
                            //一串多片的，没有连扳 一块一块的打散的线，连片的纸样打散画出来 四角位的线
                            for (int j = 0; j < typeChenPinList[i].mnList.Count; j++)
                            {
                                TypeChenPin typeChenPin = typeChenPinList[i].mnList[j].Clone();
                                typeChenPin.X = typeChenPinList[i].X + typeChenPin.X;
                                typeChenPin.Y = typeChenPinList[i].Y + typeChenPin.Y;
                                CornerList cornerList = LogicHelper.GetNullBorderCutLine(typeChenPin, diffXy, vWidth, vHeight, eType);
                                if (cornerList != null && !typeChenPinList[i].单刀)
                                {
                                    objItemCornerList.Add(cornerList);
                                    Corner leftUp = cornerList.leftUpCorner;
                                    e.Graphics.DrawLine(donepen, leftUp.rowLine.startPoint.X, leftUp.rowLine.startPoint.Y, leftUp.rowLine.endPoint.X, leftUp.rowLine.endPoint.Y);
                                    e.Graphics.DrawLine(donepen, leftUp.cellLine.startPoint.X, leftUp.cellLine.startPoint.Y, leftUp.cellLine.endPoint.X, leftUp.cellLine.endPoint.Y);
                                    Corner leftDown = cornerList.leftDownCorner;
                                    e.Graphics.DrawLine(donepen, leftDown.rowLine.startPoint.X, leftDown.rowLine.startPoint.Y, leftDown.rowLine.endPoint.X, leftDown.rowLine.endPoint.Y);
                                    e.Graphics.DrawLine(donepen, leftDown.cellLine.startPoint.X, leftDown.cellLine.startPoint.Y, leftDown.cellLine.endPoint.X, leftDown.cellLine.endPoint.Y);
                                    Corner rightUp = cornerList.rightUpCorner;
                                    e.Graphics.DrawLine(donepen, rightUp.rowLine.startPoint.X, rightUp.rowLine.startPoint.Y, rightUp.rowLine.endPoint.X, rightUp.rowLine.endPoint.Y);
                                    e.Graphics.DrawLine(donepen, rightUp.cellLine.startPoint.X, rightUp.cellLine.startPoint.Y, rightUp.cellLine.endPoint.X, rightUp.cellLine.endPoint.Y);
                                    Corner rightDown = cornerList.rightDownCorner;
                                    e.Graphics.DrawLine(donepen, rightDown.rowLine.startPoint.X, rightDown.rowLine.startPoint.Y, rightDown.rowLine.endPoint.X, rightDown.rowLine.endPoint.Y);
                                    e.Graphics.DrawLine(donepen, rightDown.cellLine.startPoint.X, rightDown.cellLine.startPoint.Y, rightDown.cellLine.endPoint.X, rightDown.cellLine.endPoint.Y);
                                }
                                if (eType == eTypeControl.单张)
                                {
                                    CornerList cornerList2 = LogicHelper.GetDanzhangCornerList(typeChenPin, diffXy, vWidth, vHeight);
                                    objItemCornerList.Add(cornerList2);
                                }
                            }
                        }
                    }
                    else if (typeChenPinList[i].mn == bei)
                    {
                        for (int j = 0; j < typeChenPinList[i].coalitionList.Count; j++)
                        {
                            TypeChenPin typeChenPin = typeChenPinList[i].coalitionList[j].Clone();
                            if (typeChenPin.mn == bei)
                            {
                                typeChenPin.X = typeChenPinList[i].X + typeChenPin.X;
                                typeChenPin.Y = typeChenPinList[i].Y + typeChenPin.Y;

                                CornerList cornerList = LogicHelper.GetNullBorderCutLine(typeChenPin, diffXy, vWidth, vHeight, eType);
                                if (cornerList != null && !typeChenPinList[i].单刀)
                                {
                                    objItemCornerList.Add(cornerList);
                                    Corner leftUp = cornerList.leftUpCorner;
                                    e.Graphics.DrawLine(donepen, leftUp.rowLine.startPoint.X, leftUp.rowLine.startPoint.Y, leftUp.rowLine.endPoint.X, leftUp.rowLine.endPoint.Y);
                                    e.Graphics.DrawLine(donepen, leftUp.cellLine.startPoint.X, leftUp.cellLine.startPoint.Y, leftUp.cellLine.endPoint.X, leftUp.cellLine.endPoint.Y);
                                    Corner leftDown = cornerList.leftDownCorner;
                                    e.Graphics.DrawLine(donepen, leftDown.rowLine.startPoint.X, leftDown.rowLine.startPoint.Y, leftDown.rowLine.endPoint.X, leftDown.rowLine.endPoint.Y);
                                    e.Graphics.DrawLine(donepen, leftDown.cellLine.startPoint.X, leftDown.cellLine.startPoint.Y, leftDown.cellLine.endPoint.X, leftDown.cellLine.endPoint.Y);
                                    Corner rightUp = cornerList.rightUpCorner;
                                    e.Graphics.DrawLine(donepen, rightUp.rowLine.startPoint.X, rightUp.rowLine.startPoint.Y, rightUp.rowLine.endPoint.X, rightUp.rowLine.endPoint.Y);
                                    e.Graphics.DrawLine(donepen, rightUp.cellLine.startPoint.X, rightUp.cellLine.startPoint.Y, rightUp.cellLine.endPoint.X, rightUp.cellLine.endPoint.Y);
                                    Corner rightDown = cornerList.rightDownCorner;
                                    e.Graphics.DrawLine(donepen, rightDown.rowLine.startPoint.X, rightDown.rowLine.startPoint.Y, rightDown.rowLine.endPoint.X, rightDown.rowLine.endPoint.Y);
                                    e.Graphics.DrawLine(donepen, rightDown.cellLine.startPoint.X, rightDown.cellLine.startPoint.Y, rightDown.cellLine.endPoint.X, rightDown.cellLine.endPoint.Y);
                                }
                                if (eType == eTypeControl.单张)
                                {
                                    CornerList cornerList2 = LogicHelper.GetDanzhangCornerList(typeChenPin, diffXy, vWidth, vHeight);
                                    objItemCornerList.Add(cornerList2);
                                }
                            }
                            else
                            {
                                for (int k = 0; k < typeChenPin.mnList.Count; k++)
                                {
                                    TypeChenPin typeChenPin2 = typeChenPin.mnList[k].Clone();
                                    if (j == 0)
                                    {
                                        typeChenPin2.X = typeChenPinList[i].X + typeChenPin2.X;
                                        typeChenPin2.Y = typeChenPinList[i].Y + typeChenPin2.Y;
                                    }
                                    else
                                    {
                                        typeChenPin2.X = typeChenPinList[i].X + typeChenPin.X + typeChenPin2.X;
                                        typeChenPin2.Y = typeChenPinList[i].Y + typeChenPin.Y + typeChenPin2.Y;
                                    }

                                    CornerList cornerList = LogicHelper.GetNullBorderCutLine(typeChenPin2, diffXy, vWidth, vHeight, eType);
                                    if (cornerList != null && !typeChenPinList[i].单刀)
                                    {
                                        objItemCornerList.Add(cornerList);
                                        Corner leftUp = cornerList.leftUpCorner;
                                        e.Graphics.DrawLine(donepen, leftUp.rowLine.startPoint.X, leftUp.rowLine.startPoint.Y, leftUp.rowLine.endPoint.X, leftUp.rowLine.endPoint.Y);
                                        e.Graphics.DrawLine(donepen, leftUp.cellLine.startPoint.X, leftUp.cellLine.startPoint.Y, leftUp.cellLine.endPoint.X, leftUp.cellLine.endPoint.Y);
                                        Corner leftDown = cornerList.leftDownCorner;
                                        e.Graphics.DrawLine(donepen, leftDown.rowLine.startPoint.X, leftDown.rowLine.startPoint.Y, leftDown.rowLine.endPoint.X, leftDown.rowLine.endPoint.Y);
                                        e.Graphics.DrawLine(donepen, leftDown.cellLine.startPoint.X, leftDown.cellLine.startPoint.Y, leftDown.cellLine.endPoint.X, leftDown.cellLine.endPoint.Y);
                                        Corner rightUp = cornerList.rightUpCorner;
                                        e.Graphics.DrawLine(donepen, rightUp.rowLine.startPoint.X, rightUp.rowLine.startPoint.Y, rightUp.rowLine.endPoint.X, rightUp.rowLine.endPoint.Y);
                                        e.Graphics.DrawLine(donepen, rightUp.cellLine.startPoint.X, rightUp.cellLine.startPoint.Y, rightUp.cellLine.endPoint.X, rightUp.cellLine.endPoint.Y);
                                        Corner rightDown = cornerList.rightDownCorner;
                                        e.Graphics.DrawLine(donepen, rightDown.rowLine.startPoint.X, rightDown.rowLine.startPoint.Y, rightDown.rowLine.endPoint.X, rightDown.rowLine.endPoint.Y);
                                        e.Graphics.DrawLine(donepen, rightDown.cellLine.startPoint.X, rightDown.cellLine.startPoint.Y, rightDown.cellLine.endPoint.X, rightDown.cellLine.endPoint.Y);
                                    }
                                    if (eType == eTypeControl.单张)
                                    {
                                        CornerList cornerList2 = LogicHelper.GetDanzhangCornerList(typeChenPin2, diffXy, vWidth, vHeight);
                                        objItemCornerList.Add(cornerList2);
                                    }
                                }
                            }
                        }
                    }
                    else//如果连扳大于1
                    {
                        for (int j = 0; j < typeChenPinList[i].mnList.Count; j++)
                        {
                            TypeChenPin typeChenPin = typeChenPinList[i].mnList[j];
                            for (int k = 0; k < typeChenPin.coalitionList.Count; k++)
                            {
                                TypeChenPin typeChenPin2 = typeChenPin.coalitionList[k];
                                typeChenPin2.eRotate = typeChenPinList[i].eRotate;
                                TypeChenPin typeChenPin3 = new TypeChenPin();
                                typeChenPin3.Width = typeChenPinList[i].fristWidth;
                                typeChenPin3.Height = typeChenPinList[i].fristHeight;
                                typeChenPin3.X = typeChenPinList[i].X + typeChenPin2.X;
                                typeChenPin3.Y = typeChenPinList[i].Y + typeChenPin2.Y;
                                CornerList cornerList = LogicHelper.GetNullBorderCutLine(typeChenPin3, diffXy, vWidth, vHeight, eType);
                                if (cornerList != null && !typeChenPinList[i].单刀)
                                {
                                    objItemCornerList.Add(cornerList);
                                    Corner leftUp = cornerList.leftUpCorner;
                                    e.Graphics.DrawLine(donepen, leftUp.rowLine.startPoint.X, leftUp.rowLine.startPoint.Y, leftUp.rowLine.endPoint.X, leftUp.rowLine.endPoint.Y);
                                    e.Graphics.DrawLine(donepen, leftUp.cellLine.startPoint.X, leftUp.cellLine.startPoint.Y, leftUp.cellLine.endPoint.X, leftUp.cellLine.endPoint.Y);
                                    Corner leftDown = cornerList.leftDownCorner;
                                    e.Graphics.DrawLine(donepen, leftDown.rowLine.startPoint.X, leftDown.rowLine.startPoint.Y, leftDown.rowLine.endPoint.X, leftDown.rowLine.endPoint.Y);
                                    e.Graphics.DrawLine(donepen, leftDown.cellLine.startPoint.X, leftDown.cellLine.startPoint.Y, leftDown.cellLine.endPoint.X, leftDown.cellLine.endPoint.Y);
                                    Corner rightUp = cornerList.rightUpCorner;
                                    e.Graphics.DrawLine(donepen, rightUp.rowLine.startPoint.X, rightUp.rowLine.startPoint.Y, rightUp.rowLine.endPoint.X, rightUp.rowLine.endPoint.Y);
                                    e.Graphics.DrawLine(donepen, rightUp.cellLine.startPoint.X, rightUp.cellLine.startPoint.Y, rightUp.cellLine.endPoint.X, rightUp.cellLine.endPoint.Y);
                                    Corner rightDown = cornerList.rightDownCorner;
                                    e.Graphics.DrawLine(donepen, rightDown.rowLine.startPoint.X, rightDown.rowLine.startPoint.Y, rightDown.rowLine.endPoint.X, rightDown.rowLine.endPoint.Y);
                                    e.Graphics.DrawLine(donepen, rightDown.cellLine.startPoint.X, rightDown.cellLine.startPoint.Y, rightDown.cellLine.endPoint.X, rightDown.cellLine.endPoint.Y);
                                }
                                if (eType == eTypeControl.单张)
                                {
                                    CornerList cornerList2 = LogicHelper.GetDanzhangCornerList(typeChenPin3, diffXy, vWidth, vHeight);
                                    objItemCornerList.Add(cornerList2);
                                }

                            }
                        }
                    }

                }
            }
            //如果两个小刀重合，有运动的导航线
            for (int i = 0; i < guideLine.Count; i++)
            {
                // Both pens are created and disposed in each pass, so nothing is held between
                // guide lines.
                Pen pen = new Pen(Color.Blue);
                pen.Width = 3;
                pen.DashStyle = DashStyle.DashDot;
                Pen pen1 = new Pen(Color.YellowGreen);
                pen1.Width = 3;
                pen1.DashStyle = DashStyle.DashDot;
                if (i == 0)
                {
                    if (!changeXline)
                        e.Graphics.DrawLine(pen, guideLine[i].startPoint.X, guideLine[i].startPoint.Y, guideLine[i].endPoint.X, guideLine[i].endPoint.Y);
                    else
                        e.Graphics.DrawLine(pen1, guideLine[i].startPoint.X, guideLine[i].startPoint.Y, guideLine[i].endPoint.X, guideLine[i].endPoint.Y);
                }
                else
                {
                    if (!changeYline)
                        e.Graphics.DrawLine(pen, guideLine[i].startPoint.X, guideLine[i].startPoint.Y, guideLine[i].endPoint.X, guideLine[i].endPoint.Y);
                    else
                        e.Graphics.DrawLine(pen1, guideLine[i].startPoint.X, guideLine[i].startPoint.Y, guideLine[i].endPoint.X, guideLine[i].endPoint.Y);
                }
                pen.Dispose();
                pen1.Dispose();

            }
            //如果对象从LIST拖动时，如果有对象有四角位线
            if (ObjFromList != null)
            {
                if (halfBorder != 0)
                {
                    IList<CutLine> cutLines = LogicHelper.GetObjArround4Lines(ObjFromList, halfBorder);
                    for (int j = 0; j < cutLines.Count; j++)
                    {
                        e.Graphics.DrawLine(donepen, cutLines[j].startPoint.X, cutLines[j].startPoint.Y, cutLines[j].endPoint.X, cutLines[j].endPoint.Y);
                    }
                }
                if (ObjFromList.picimage != null)
                    g.DrawImage(ObjFromList.picimage, ObjFromList.X, ObjFromList.Y, ObjFromList.Width, ObjFromList.Height);
            }
            // The list is cleared and then replaced by the helper's result, so its old contents
            // never mix with the new lines.
            shiziCutLine.Clear();
            //如果显示刀刃的两条线
            if (gripRectangle != null)
            {
                shiziCutLine = LogicHelper.GetShiZiCutLine(bigPageCornerList, cornerMargin, cornerLength, gripRectangle, gripValue);
            }
            Pen shiziPen = new Pen(Color.Black);
            for (int i = 0; i < shiziCutLine.Count; i++)
            {
                e.Graphics.DrawLine(shiziPen, shiziCutLine[i].startPoint.X, shiziCutLine[i].startPoint.Y, shiziCutLine[i].endPoint.X, shiziCutLine[i].endPoint.Y);
            }
            shiziPen.Dispose();
            // The label shows the computed size, for example "210X297". fireefreshLable is raised
            // last, so listeners read vWidth, vHeight and the line lists as this paint left them.
            SizeShow.Text = showTitle;
            FireefreshLable();
            donepen.Dispose();
            e.Dispose();
        }
        /// <summary>
        /// 尺寸
        /// </summary>
        public string cutSize
        {
            get
            {
                // Same text as showTitle: the last painted width and height joined by "X", using
                // float.ToString, so 210.5 by 297 reads "210.5X297".
                return vWidth.ToString() + "X" + vHeight.ToString();
            }
        }
        /// <summary>
        /// 纸样数量
        /// </summary>
        public int printQty
        {
            get;
            set;
        }
        /// <summary>
        /// 地址
        /// </summary>
        public string batchNo
        {
            get;
            set;
        }
        /// <summary>
        /// 啤切类型
        /// </summary>
        public string cutType
        {
            get;
            set;

        }
        /// <summary>
        /// 显示的尺寸
        /// </summary>
        public string showTitle
        {
            get { return vWidth.ToString() + "X" + vHeight.ToString(); }
        }
        /// <summary>
        /// 裁样画图
        /// </summary>
        /// <param name="typeChenPinList"></param>
        public void DrawPic(List<TypeChenPin> typeChenPinList)
        {
            // An empty list is ignored and the previous items stay. No repaint is triggered, so
            // the caller must call ReDraw or refresh for the new list to be drawn.
            if (typeChenPinList.Count > 0)
            {
                this.typeChenPinList = typeChenPinList;
            }
        }
        /// <summary>
        /// 大图拖动区域按下事件
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        private void DoMoveDown(int x, int y)
        {
            // Stores the press point and the current size so that DoMoveing can measure the
            // pointer's travel from this start.
            Dx = x;
            Dy = y;
            OldW = cutlineWidth;
            OldH = cutLinetHeight;
            isMoveing = true;
        }
        /// <summary>
        /// 大图拖动区域中事件
        /// </summary>
        /// <param name="S"></param>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        private void DoMoveing(string S, int X, int Y)
        {
            // S selects the axes: "LR" resizes width, "UD" resizes height, and "LRUD" does both.
            // The handle labels do not move until release, so pointer coordinates relative to the
            // label stay comparable during the whole drag.
            if (isMoveing)
            {
                if (S.Contains("LR"))
                {
                    // With OldW 200, Dx 10 and X 40, NewW becomes 230 before clamping.
                    NewW = OldW + (X - Dx);
                    // Clamping order is MinWidth, then the placed layout if isManuWT, then
                    // MaxWidth, so the maximum wins any conflict. With MinWidth 50 and MaxWidth
                    // 220, a raw 230 becomes 220.
                    NewW = NewW < MinWidth ? MinWidth : NewW;
                    // The 10-unit allowance applies only when the grip strip is exactly 10 wide.
                    float widthAllowance = gripRectangle.width == 10 ? 10 : 0;
                    if (isManuWT)
                    {
                        NewW = NewW < vWidth + widthAllowance ? vWidth + widthAllowance : NewW;
                    }
                    NewW = NewW > MaxWidth ? MaxWidth : NewW;
                    cutlineWidth = NewW;
                }

                if (S.Contains("UD"))
                {
                    // Same steps as the width. With OldH 150, Dy 5 and Y -15, NewH becomes 130
                    // before clamping to MinHeight, the placed layout and MaxHeight.
                    NewH = OldH + (Y - Dy);
                    NewH = NewH < MinHeight ? MinHeight : NewH;
                    float heightAllowance = gripRectangle.height == 10 ? 10 : 0;
                    if (isManuWT)
                    {
                        NewH = NewH < vHeight + heightAllowance ? vHeight + heightAllowance : NewH;
                    }
                    NewH = NewH > MaxHeight ? MaxHeight : NewH;
                    cutLinetHeight = NewH;
                }
                // The repaint draws the dim gray area at its new size while the handles stay where
                // they were.
                pb_draw.Refresh();
            }
        }
        /// <summary>
        /// 大图拖动区域抬起事件
        /// </summary>
        private void DoMoveUp()
        {
            // Ends the resize, moves the handle labels to the new corner, and then raises
            // OnSizeCompute, so listeners see the final size and handle positions.
            isMoveing = false;
            MoveCut();
            FireEvent();
        }
        /// <summary>
        /// 记录大图拖动区域抬起时的位置
        /// </summary>
        private void MoveCut()
        {
            // Uses NewW and NewH, not the current size fields. A width-only drag therefore keeps
            // the last NewH, e.g. NewW 180 and NewH 150 give RightDownHc at (184, 154) and RightHC
            // top 77.
            RightDownHc.Left = Convert.ToInt16(NewW + diffXy);
            RightDownHc.Top = Convert.ToInt16(NewH + diffXy);
            RightHC.Left = RightDownHc.Left;
            RightHC.Top = Convert.ToInt16(RightDownHc.Top / 2 - halfBorder);
            DownHc.Left = Convert.ToInt16(RightDownHc.Left / 2 - halfBorder);
            DownHc.Top = RightDownHc.Top;
        }
        /// <summary>
        /// 改变大图大小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RightDownHc_MouseDown(object sender, MouseEventArgs e)
        {
            // The corner handle resizes both axes through the shared DoMoveDown, DoMoveing and
            // DoMoveUp sequence.
            DoMoveDown(e.X, e.Y);
        }
        /// <summary>
        /// 改变大图大小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RightDownHc_MouseMove(object sender, MouseEventArgs e)
        {
            DoMoveing("LRUD", e.X, e.Y);
        }
        /// <summary>
        /// 改变大图大小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RightDownHc_MouseUp(object sender, MouseEventArgs e)
        {
            DoMoveUp();
        }
        /// <summary>
        /// 改变大图大小按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RightHC_MouseDown(object sender, MouseEventArgs e)
        {
            // Only Dx is recorded, because this handle only feeds the "LR" path, which never reads
            // Dy.
            Dx = e.X;
            OldW = cutlineWidth;
            OldH = cutLinetHeight;
            isMoveing = true;
        }
        /// <summary>
        /// 改变大图大小松手
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RightHC_MouseUp(object sender, MouseEventArgs e)
        {
            DoMoveUp();
        }
        /// <summary>
        /// 改变大图大小移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RightHC_MouseMove(object sender, MouseEventArgs e)
        {
            DoMoveing("LR", e.X, e.Y);
        }
        /// <summary>
        /// 改变大图大小按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownHc_MouseDown(object sender, MouseEventArgs e)
        {
            // Only Dy is recorded, because this handle only feeds the "UD" path.
            Dy = e.Y;
            OldW = cutlineWidth;
            OldH = cutLinetHeight;
            isMoveing = true;
        }
        /// <summary>
        /// 改变大图大小松手
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownHc_MouseUp(object sender, MouseEventArgs e)
        {
            DoMoveUp();
        }
        /// <summary>
        /// 改变大图大小移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownHc_MouseMove(object sender, MouseEventArgs e)
        {
            DoMoveing("UD", e.X, e.Y);
        }

        /// <summary>
        /// Raised after every handle release, with no arguments; the host reads the new size from
        /// the control's fields.
        /// </summary>
        public event dgSizeCompute OnSizeCompute;

        /// <summary>
        /// 一级PictureBox触发重调画布事件
        /// </summary>
        public virtual void FireEvent()
        {
            if (OnSizeCompute != null)
            {
                OnSizeCompute();
            }
        }

        public event dgPutStatusChange OnPutStatusChange;
        /// <summary>
        /// 一级PictureBox触发重调画布事件
        /// </summary>
        public virtual void FireEvent2(long oid, string changeType, int splitIndex)
        {
            if (OnPutStatusChange != null)
            {
                OnPutStatusChange(oid, changeType, splitIndex);
            }
        }

        /// <summary>
        /// Raised from pb_draw_MouseUp after every in-sheet drag, with the item's final position,
        /// whether the drop was kept or reverted.
        /// </summary>
        public event dgDragToList dgDragToList;
        /// <summary>
        /// 一级PictureBox触发
        /// </summary>
        public virtual void FireDragToList(TypeChenPin dragItem)
        {
            if (dgDragToList != null)
            {
                dgDragToList(dragItem);
            }
        }


        public event dgRefreshLable fireefreshLable;
        /// <summary>
        /// Called at the end of each paint; it does nothing when no handler is attached.
        /// </summary>
        public virtual void FireefreshLable()
        {
            if (fireefreshLable != null)
            {
                fireefreshLable();
            }
        }

        private void RightDownHc_MouseHover(object sender, EventArgs e)
        {
            // Each hover sets a resize cursor that matches the handle's axis, and each leave puts
            // back the default cursor.
            this.Cursor = Cursors.SizeAll;
        }

        private void RightDownHc_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void RightHC_MouseHover(object sender, EventArgs e)
        {
            this.Cursor = Cursors.SizeWE;
        }

        private void RightHC_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void DownHc_MouseHover(object sender, EventArgs e)
        {
            this.Cursor = Cursors.SizeNS;
        }

        private void DownHc_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 拖转小纸样之前的位置记录
        /// </summary>
        float oldx = 10, oldy = 10;

        /// <summary>
        /// Selects the first item in list order under the pointer and records the grab offset. For
        /// an item at (30, 40) pressed at (35, 52), dif is (5, 12) and the saved position (30, 40)
        /// is where a rejected drop returns to. Any mouse button starts this.
        /// </summary>
        private void pb_draw_MouseDown(object sender, MouseEventArgs e)
        {
            listIndex = GetPoitObj(e.X, e.Y);
            if (listIndex != -1)
            {
                dif_X = e.X - typeChenPinList[listIndex].X;
                dif_Y = e.Y - typeChenPinList[listIndex].Y;
                oldx = e.X - dif_X;
                oldy = e.Y - dif_Y;
                isMoveing = true;
                this.Cursor = Cursors.SizeAll;
            }
        }

        /// <summary>
        /// Keeps the grab offset fixed, so the item's top-left follows the pointer minus that
        /// offset rather than jumping to the pointer.
        /// </summary>
        private void pb_draw_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMoveing && listIndex != -1)
            {
                DoMoveRectangle(typeChenPinList[listIndex], e.X - dif_X, e.Y - dif_Y);
            }
        }
        /// <summary>
        /// 拖转小纸样
        /// </summary>
        /// <param name="typeChenPin"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        private void DoMoveRectangle(TypeChenPin typeChenPin, float x, float y)
        {
            // The item is moved live, kept from going past the left and top inset of 4.
            // AutoPutdown here only decides the guide line colours; its snapped position is not
            // applied until the mouse is released.
            changeYline = false;
            changeXline = false;
            Console.WriteLine($"Drag Begin: x={x} y={y}");
            x = x <= diffXy + halfBorder ? diffXy + halfBorder : x;
            y = y <= diffXy + halfBorder ? diffXy + halfBorder : y;
            typeChenPin.X = x;
            typeChenPin.Y = y;
            guideLine.Clear();
            DrawAotoGuideLine(typeChenPin, x, y);
            float autox = -1;
            float autoy = -1;
            if (AutoPutdown(typeChenPin, x, y, out autox, out autoy))   //自动校准小刀纸样
            {
                if (autox != -1)
                {
                    changeYline = true;
                }
                if (autoy != -1)
                {
                    changeXline = true;
                }
            }
            Console.WriteLine($"Drag End: x={x} y={y}");

            pb_draw.Refresh();
        }

        /// <summary>
        /// 判断是否能放下
        /// </summary>
        /// <param name="typeChenPin"></param>
        /// <param name="isDragOutSize">判断是否是从大画布外拖到画布内的</param>
        /// <returns></returns>
        private bool IsCanPutDown(TypeChenPin typeChenPin, bool isDragOutSize)
        {
            // Checks run in a fixed order: left and top edge, the outside-drop shortcut, right and
            // bottom edge, then overlap with every other item. The first failing check returns
            // false.
            bool isput = true;
            //超出左边界
            if (typeChenPin.X - halfBorder < diffXy || typeChenPin.Y - halfBorder < diffXy)
            {
                return false;
            }

            // An item whose X or Y lies past the maximum area plus twice the inset (past 208 for
            // MaxWidth 200) is accepted at once, with no further edge or overlap test.
            if (gripRectangle != null)
            {
                //从大画步外拖进来的
                if (typeChenPin.X > MaxWidth + 2 * diffXy || typeChenPin.Y > MaxHeight + 2 * diffXy) { return true; }
            }


            //超出右边界和下边界
            if (gripRectangle != null)
            {
                // The bottom limit is reduced by gripValue. With cutLinetHeight 150 and gripValue
                // 4, an item's bottom edge may reach 150 but not go past it.
                if (typeChenPin.X + typeChenPin.Width + halfBorder > diffXy + cutlineWidth || (typeChenPin.Y + typeChenPin.Height + halfBorder > diffXy + cutLinetHeight - gripValue))
                {
                    return false;
                }
            }

            IList<CPoint> objViewList = GetObjAll4Point(typeChenPin.X, typeChenPin.Y, typeChenPin.Width, typeChenPin.Height);
            for (int k = 0; k < typeChenPinList.Count; k++)
            {
                // Because && binds tighter than ||, an outside drop is compared with every placed
                // item, while an in-sheet move skips only the entry with both the same Oid and the
                // same SplitIndex, which is the item itself.
                if (!isDragOutSize && typeChenPinList[k].Oid != typeChenPin.Oid || typeChenPinList[k].SplitIndex != typeChenPin.SplitIndex || isDragOutSize)
                {
                    // Every comparison in these tests is strict, so edges that only touch are
                    // allowed. This first test needs one of the moving item's vertical edges
                    // strictly inside the other item's X span, and then a vertical span or bottom
                    // edge that overlaps.
                    if (typeChenPin.X > typeChenPinList[k].X && typeChenPin.X < (typeChenPinList[k].X + typeChenPinList[k].Width)
                                || (typeChenPin.X + typeChenPin.Width) > typeChenPinList[k].X && ((typeChenPin.X + typeChenPin.Width) < (typeChenPinList[k].X + typeChenPinList[k].Width)))
                    {
                        if (typeChenPin.Y < typeChenPinList[k].Y && (typeChenPin.Y + typeChenPin.Height) > (typeChenPinList[k].Y + typeChenPinList[k].Height)
                            || ((typeChenPin.Y + typeChenPin.Height) > typeChenPinList[k].Y && (typeChenPin.Y + typeChenPin.Height) < (typeChenPinList[k].Y + typeChenPinList[k].Height))
                            || (typeChenPin.Y < typeChenPinList[k].Y && (typeChenPin.Y + typeChenPin.Height) > (typeChenPinList[k].Y + typeChenPinList[k].Height)))
                        {
                            isput = false;
                            return isput;
                        }
                    }
                    // Rejects a moving item that fully encloses the other one. The next test
                    // rejects one fully inside it, and the two after that catch a shared top or
                    // shared left edge with a wider span, which the strict tests above let
                    // through.
                    if (typeChenPin.X < typeChenPinList[k].X && typeChenPin.Y < typeChenPinList[k].Y
                        && (typeChenPin.X + typeChenPin.Width) > (typeChenPinList[k].X + typeChenPinList[k].Width)
                        && (typeChenPin.Y + typeChenPin.Height) > (typeChenPinList[k].Y + typeChenPinList[k].Height))
                    {
                        isput = false;
                        return isput;
                    }
                    if (typeChenPin.X > typeChenPinList[k].X && typeChenPin.Y > typeChenPinList[k].Y
                        && (typeChenPin.X + typeChenPin.Width) < (typeChenPinList[k].X + typeChenPinList[k].Width)
                        && (typeChenPin.Y + typeChenPin.Height) < (typeChenPinList[k].Y + typeChenPinList[k].Height))
                    {
                        isput = false;
                        return isput;
                    }
                    if (typeChenPin.Y == typeChenPinList[k].Y && typeChenPin.X < typeChenPinList[k].X
                        && (typeChenPin.X + typeChenPin.Width) > (typeChenPinList[k].X + typeChenPinList[k].Width))
                    {
                        isput = false;
                        return isput;
                    }
                    if (typeChenPin.X == typeChenPinList[k].X && typeChenPin.Y < typeChenPinList[k].Y
                        && (typeChenPin.Y + typeChenPin.Height) > (typeChenPinList[k].Y + typeChenPinList[k].Height))
                    {
                        isput = false;
                        return isput;
                    }
                    IList<CPoint> endPoint = GetObjAll4Point(typeChenPinList[k].X, typeChenPinList[k].Y, typeChenPinList[k].Width, typeChenPinList[k].Height);
                    // For each corner of the moving item: with zhiBorder 2 and another item at
                    // (50, 50) sized 100 by 40, a corner at (49, 60) lies inside 48..152 by 48..92
                    // and blocks the drop.
                    for (int j = 0; j < objViewList.Count; j++)
                    {
                        if (objViewList[j].X > typeChenPinList[k].X - zhiBorder && objViewList[j].X < typeChenPinList[k].X + typeChenPinList[k].Width + zhiBorder
                            && objViewList[j].Y > typeChenPinList[k].Y - zhiBorder && objViewList[j].Y < typeChenPinList[k].Y + typeChenPinList[k].Height + zhiBorder)
                        {
                            isput = false;
                            return isput;
                        }
                        // The two edge lists are built with start coordinates no larger than end
                        // coordinates, in the order top, bottom, left, right. IsLineCover's range
                        // tests assume that order.
                        IList<CutLine> moveLineList = new List<CutLine>();
                        CutLine firstLine = new CutLine()
                        {
                            startPoint = new CPoint() { X = typeChenPin.X, Y = typeChenPin.Y },
                            endPoint = new CPoint() { X = typeChenPin.X + typeChenPin.Width, Y = typeChenPin.Y },
                        };
                        moveLineList.Add(firstLine);
                        CutLine secondLine = new CutLine()
                        {
                            startPoint = new CPoint() { X = typeChenPin.X, Y = typeChenPin.Y + typeChenPin.Height },
                            endPoint = new CPoint() { X = typeChenPin.X + typeChenPin.Width, Y = typeChenPin.Y + typeChenPin.Height },
                        };
                        moveLineList.Add(secondLine);
                        CutLine thirdLine = new CutLine()
                        {
                            startPoint = new CPoint() { X = typeChenPin.X, Y = typeChenPin.Y },
                            endPoint = new CPoint() { X = typeChenPin.X, Y = typeChenPin.Y + typeChenPin.Height },
                        };
                        moveLineList.Add(thirdLine);
                        CutLine fourthLine = new CutLine()
                        {
                            startPoint = new CPoint() { X = typeChenPin.X + typeChenPin.Width, Y = typeChenPin.Y },
                            endPoint = new CPoint() { X = typeChenPin.X + typeChenPin.Width, Y = typeChenPin.Y + typeChenPin.Height },
                        };
                        moveLineList.Add(fourthLine);
                        List<CutLine> matchLineList = new List<CutLine>();
                        CutLine fifthLine = new CutLine()
                        {
                            startPoint = new CPoint() { X = typeChenPinList[k].X, Y = typeChenPinList[k].Y },
                            endPoint = new CPoint() { X = typeChenPinList[k].X + typeChenPinList[k].Width, Y = typeChenPinList[k].Y },
                        };
                        matchLineList.Add(fifthLine);
                        CutLine sixthLine = new CutLine()
                        {
                            startPoint = new CPoint() { X = typeChenPinList[k].X, Y = typeChenPinList[k].Y + typeChenPinList[k].Height },
                            endPoint = new CPoint() { X = typeChenPinList[k].X + typeChenPinList[k].Width, Y = typeChenPinList[k].Y + typeChenPinList[k].Height },
                        };
                        matchLineList.Add(sixthLine);
                        CutLine seventhLine = new CutLine()
                        {
                            startPoint = new CPoint() { X = typeChenPinList[k].X, Y = typeChenPinList[k].Y },
                            endPoint = new CPoint() { X = typeChenPinList[k].X, Y = typeChenPinList[k].Y + typeChenPinList[k].Height },
                        };
                        matchLineList.Add(seventhLine);
                        CutLine eighthLine = new CutLine()
                        {
                            startPoint = new CPoint() { X = typeChenPinList[k].X + typeChenPinList[k].Width, Y = typeChenPinList[k].Y },
                            endPoint = new CPoint() { X = typeChenPinList[k].X + typeChenPinList[k].Width, Y = typeChenPinList[k].Y + typeChenPinList[k].Height },
                        };
                        matchLineList.Add(eighthLine);

                        if (IsLineCover(moveLineList, matchLineList))
                        {
                            isput = false;
                            return isput;
                        }
                    }
                }
            }
            return isput;
        }

        /// <summary>
        /// 可以切开
        /// </summary>
        public bool IsCutable(List<TypeChenPin> source)
        {
            // Recursively tests whether the layout can be split by straight cuts all the way down.
            // Lists of up to two items count as cuttable without any check, and each split half is
            // tested again on its own.
            if (source.Count <= 2) return true;
            List<TypeChenPin> list1, list2;
            if (!IsCutable(source, out list1, out list2)) return false;
            bool isXLine1 = IsCutable(list1);
            bool isXLine2 = IsCutable(list2);
            return isXLine1 && isXLine2;
        }


        /// <summary>
        /// 可以切开
        /// </summary>
        /// <param name="source"></param>
        /// <param name="list1"></param>
        /// <param name="list2"></param>
        /// <returns></returns>
        public bool IsCutable(List<TypeChenPin> source, out List<TypeChenPin> list1, out List<TypeChenPin> list2)
        {
            //判断横切线
            foreach (var item1 in source)
            {
                bool isX = true;
                list1 = new List<TypeChenPin>();
                list2 = new List<TypeChenPin>();
                list2.Add(item1);
                foreach (var item in source)
                {
                    if (item != item1)
                    {
                        if (item1.X > item.X && item1.X < item.Width + item.X)
                        {
                            isX = false;
                            break;
                        }
                        if (item1.X >= item.Width + item.X)
                        {
                            list1.Add(item);
                        }
                        else
                        {
                            list2.Add(item);
                        }
                    }
                }
                // For items at X 0, 50 and 100, each 50 wide, pivot X 50 puts the first item in
                // list1 (50 is at least 0 + 50) and the other two in list2. The recursion then
                // accepts list2 because it has two items.
                if (isX && (list1.Count > 0 && list2.Count > 0))//能切开
                {
                    return isX;
                }
                //判断纵切线
                isX = true;
                list1 = new List<TypeChenPin>();
                list2 = new List<TypeChenPin>();
                list2.Add(item1);
                foreach (var item in source)
                {
                    if (item != item1)
                    {
                        if (item1.Y > item.Y && item1.Y < item.Height + item.Y)
                        {
                            isX = false;
                            break;
                        }
                        if (item1.Y >= item.Height + item.Y)
                        {
                            list1.Add(item);
                        }
                        else
                        {
                            list2.Add(item);
                        }
                    }
                }
                if (isX && (list1.Count > 0 && list2.Count > 0))//能切开
                {
                    return isX;
                }
            }
            // On failure list1 carries the whole source and list2 is empty, so callers can rely on
            // both out lists being set.
            list1 = source;
            list2 = new List<TypeChenPin>();
            return false;
        }

        /// <summary>
        /// 判断两条线（一横 一纵）是否有重复的线段
        /// </summary>
        /// <param name="moveLineList">移动点的四条线集合</param>
        /// <param name="matchLineList">匹配点的四条线集合</param>
        /// <returns>true为重复，false为不重复</returns>
        private bool IsLineCover(IList<CutLine> moveLineList, List<CutLine> matchLineList)
        {
            for (int i = 0; i < moveLineList.Count; i++)
            {
                for (int j = 0; j < matchLineList.Count; j++)
                {
                    if (moveLineList[i].startPoint.X == moveLineList[i].endPoint.X && matchLineList[j].startPoint.X == matchLineList[j].endPoint.X
                        && moveLineList[i].startPoint.X == matchLineList[j].startPoint.X)//纵线
                    {
                        if ((moveLineList[i].startPoint.Y > matchLineList[j].startPoint.Y && moveLineList[i].startPoint.Y < matchLineList[j].endPoint.Y)
                            || (moveLineList[i].endPoint.Y > matchLineList[j].startPoint.Y && moveLineList[i].endPoint.Y < matchLineList[j].endPoint.Y))
                        {
                            return true;
                        }
                    }
                    if (moveLineList[i].startPoint.Y == moveLineList[i].endPoint.Y && matchLineList[j].startPoint.Y == matchLineList[j].endPoint.Y
                        && moveLineList[i].startPoint.Y == matchLineList[j].startPoint.Y) //横线
                    {
                        if ((moveLineList[i].startPoint.X > matchLineList[j].startPoint.X && moveLineList[i].startPoint.X < matchLineList[j].endPoint.X)
                            || (moveLineList[i].endPoint.X > matchLineList[j].startPoint.X && moveLineList[i].endPoint.X < matchLineList[j].endPoint.X))
                        {
                            return true;
                        }
                    }
                    if (moveLineList[i].startPoint.Y == moveLineList[i].endPoint.Y && matchLineList[j].startPoint.X == matchLineList[j].endPoint.X
                        && moveLineList[i].startPoint.Y > matchLineList[j].startPoint.Y && moveLineList[i].startPoint.Y < matchLineList[j].endPoint.Y
                        && matchLineList[j].startPoint.X > moveLineList[i].startPoint.X && matchLineList[j].startPoint.X < moveLineList[i].endPoint.X) //横的横线切纵线
                    {
                        return true;
                    }
                    if (moveLineList[i].startPoint.X == moveLineList[i].endPoint.X && matchLineList[j].startPoint.Y == matchLineList[j].endPoint.Y
                        && moveLineList[i].startPoint.X > matchLineList[j].startPoint.X && moveLineList[i].startPoint.X < matchLineList[j].endPoint.X
                        && matchLineList[j].startPoint.Y > moveLineList[i].startPoint.Y && matchLineList[j].startPoint.Y < moveLineList[i].endPoint.Y) //纵的横线切纵线
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 纸样放下处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pb_draw_MouseUp(object sender, MouseEventArgs e)
        {
            // A release without a pending outside drag is always treated as an in-sheet move.
            if (DragOutSize == null)
            {
                isDragOutSize = false;
            }
            // The snapped position is applied first and then validated; a rejected position goes
            // back to where the drag started. Guide lines are then cleared, so a later press and
            // release without movement finds no guide lines and does not snap.
            if (listIndex != -1 && typeChenPinList.Count > 0 && !isDragOutSize)
            {
                float autox = 0;
                float autoy = 0;
                if (AutoPutdown(typeChenPinList[listIndex], e.X - dif_X, e.Y - dif_Y, out autox, out autoy))//自动校正 
                {
                    if (autox != -1)
                        typeChenPinList[listIndex].X = autox;
                    if (autoy != -1)
                        typeChenPinList[listIndex].Y = autoy;
                }
                if (!IsCanPutDown(typeChenPinList[listIndex], isDragOutSize))
                {
                    typeChenPinList[listIndex].X = oldx;
                    typeChenPinList[listIndex].Y = oldy;
                    pb_draw.Refresh();
                }
                guideLine.Clear();
                pb_draw.Refresh();
                isMoveing = false;
                // The host is told about the item even when the drop was reverted. listIndex stays
                // set, so the arrow key and the context menu still act on this item.
                FireDragToList(typeChenPinList[listIndex]);
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// 自动对齐
        /// </summary>
        /// <param name="typeChenPin"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="autox"></param>
        /// <param name="autoy"></param>
        /// <returns></returns>
        private bool AutoPutdown(TypeChenPin typeChenPin, float x, float y, out float autox, out float autoy)
        {
            // Does nothing unless DrawAotoGuideLine left exactly two guide lines. The target is
            // the horizontal line's Y and the vertical line's X, and the top-left (x, y) is first
            // moved to the corner recorded in leastPointPair so that the distances are measured
            // from that corner.
            bool canAuto = false;
            autox = -1;
            autoy = -1;

            if (guideLine.Count == 2)
            {
                float MatchPointY = guideLine[0].startPoint.Y;
                float MatchPointX = guideLine[1].startPoint.X;

                switch (leastPointPair.movePoint.position)
                {
                    case Position.左上:
                        MatchPointY = MatchPointY + halfBorder;
                        MatchPointX = MatchPointX + halfBorder;
                        break;
                    case Position.左下:
                        MatchPointX = MatchPointX + halfBorder;
                        MatchPointY = MatchPointY - halfBorder;
                        break;
                    case Position.右上:
                        MatchPointX = MatchPointX - halfBorder;
                        MatchPointY = MatchPointY + halfBorder;
                        break;
                    case Position.右下:
                        MatchPointX = MatchPointX - halfBorder;
                        MatchPointY = MatchPointY - halfBorder;
                        break;
                } 
                    switch (leastPointPair.movePoint.position)
                {
                    case Position.左下:
                        y = typeChenPin.Height + y;
                        break;
                    case Position.右上:
                        x = typeChenPin.Width + x;
                        break;
                    case Position.右下:
                        x = typeChenPin.Width + x;
                        y = typeChenPin.Height + y;
                        break;
                    case Position.左上:
                        break;
                }
                float distanceY = Math.Abs(y - MatchPointY);
                float distanceX = Math.Abs(x - MatchPointX);
                // Each axis is tested on its own, so one axis can snap while the other stays free.
                // Example: threshold 5, item 40 by 30, moving corner 右下, top-left (97, 62) and
                // guides X 140, Y 95 give the corner (137, 92) and distances 3 and 3, so the
                // top-left snaps to (100, 65).
                if (distanceY < aotoDownValue && distanceX < aotoDownValue)
                {
                    canAuto = true;
                    switch (leastPointPair.movePoint.position)
                    {
                        case Position.左上:
                            autox = MatchPointX; autoy = MatchPointY;
                            break;
                        case Position.左下:
                            autox = MatchPointX; autoy = MatchPointY - typeChenPin.Height;
                            break;
                        case Position.右上:
                            autox = MatchPointX - typeChenPin.Width; autoy = MatchPointY;
                            break;
                        case Position.右下:
                            autox = MatchPointX - typeChenPin.Width; autoy = MatchPointY - typeChenPin.Height;
                            break;
                    }
                }
                else if (distanceY < aotoDownValue)
                {
                    canAuto = true;
                    switch (leastPointPair.movePoint.position)
                    {
                        case Position.左上:
                            autoy = MatchPointY;
                            break;
                        case Position.左下:
                            autoy = MatchPointY - typeChenPin.Height;
                            break;
                        case Position.右上:
                            autoy = MatchPointY;
                            break;
                        case Position.右下:
                            autoy = MatchPointY - typeChenPin.Height;
                            break;
                    }
                }
                else if (distanceX < aotoDownValue)
                {
                    canAuto = true;
                    switch (leastPointPair.movePoint.position)
                    {
                        case Position.左上:
                            autox = MatchPointX;
                            break;
                        case Position.左下:
                            autox = MatchPointX;
                            break;
                        case Position.右上:
                            autox = MatchPointX - typeChenPin.Width;
                            break;
                        case Position.右下:
                            autox = MatchPointX - typeChenPin.Width;
                            break;
                    }
                }

                
            }
            return canAuto;
        }
        /// <summary>
        /// 获得点击的那个纸样下标页
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private int GetPoitObj(int x, int y)
        {
            int index = -1;
            for (int i = 0; i < typeChenPinList.Count; i++)
            {
                var objItem = typeChenPinList[i];
                if ((x >= objItem.X && x <= objItem.X + objItem.Width && y >= objItem.Y && y <= objItem.Y + objItem.Height))
                {
                    index = i;
                    return index;
                }
            }
            return index;
        }
        /// <summary>
        /// 画出导航线
        /// </summary>
        /// <param name="typeChenPin"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        private void DrawAotoGuideLine(TypeChenPin typeChenPin, float x, float y)   
        {
            // For each corner of the moving item, the nearest corner of every other item and of
            // the sheet is found by Manhattan distance, and the closest pair overall is kept. Ties
            // keep the pair found earlier because the comparison is strict.
            leastPointPair = null;
            Dictionary<CPointPair, float> leastDistancePointDic = new Dictionary<CPointPair, float>();
            if (typeChenPinList.Count > 0)
            {
                #region 开始  绘制导航线
                IList<CPoint> MoveObjPoint = GetObjAll4Point(x, y, typeChenPin.Width, typeChenPin.Height);
                for (int j = 0; j < MoveObjPoint.Count; j++)
                {
                    for (int i = 0; i < typeChenPinList.Count; i++)
                    {
                        // The item being dragged is skipped. GetObjFromList sets listIndex to -1
                        // first, so for a new item every placed item is a candidate.
                        if (listIndex != i)
                        {  
                            float distance = 0;
                            CPoint matchPoint = GetLeastDistancePoint(MoveObjPoint[j], typeChenPinList[i], out distance);
                            CPointPair pointPair = new CPointPair() { movePoint = MoveObjPoint[j], matchPoint = matchPoint };
                            leastDistancePointDic.Add(pointPair, distance);
                        }
                    }
                    // The sheet, shortened by gripValue at the bottom, is added as a pseudo-item,
                    // so the moving corners are also drawn toward the sheet corners.
                    TypeChenPin tmpTypeChenPin = new TypeChenPin() { X = diffXy, Y = diffXy, Width = cutlineWidth, Height = cutLinetHeight - gripValue };
                    float tmpDistance = 0;
                    CPoint tmpMatchPoint = GetLeastDistancePoint(MoveObjPoint[j], tmpTypeChenPin, out tmpDistance);
                    CPointPair tmpPPair = new CPointPair() { movePoint = MoveObjPoint[j], matchPoint = tmpMatchPoint };
                    leastDistancePointDic.Add(tmpPPair, tmpDistance);
                }
                foreach (var key in leastDistancePointDic.Keys)
                {
                    if (leastPointPair == null)
                    {
                        leastPointPair = key;
                    }
                    else if (leastDistancePointDic[key] < leastDistancePointDic[leastPointPair])
                    {
                        leastPointPair = key;
                    }
                }
                CPoint firstPoint = null, secondPoint = null, thirdPoint = null, fourthPoint = null;
                //绘制
                if (leastPointPair != null)
                {
                    Position movePosition = leastPointPair.movePoint.position;
                    // Lines always run the full width and height of the area through the matching
                    // corner. For a match corner at (150, 80) with a 200 by 150 area, the lines
                    // are (4, 80)-(204, 80) and (150, 4)-(150, 154). A pairing with no case here,
                    // such as 左上 with 左上, leaves the points null and produces no guide lines.
                    switch (movePosition)
                    {
                        case Position.左上:
                            switch (leastPointPair.matchPoint.position)
                            {
                                case Position.左下:
                                    firstPoint = new CPoint() { X = diffXy, Y = leastPointPair.matchPoint.Y + halfBorder };
                                    secondPoint = new CPoint() { X = cutlineWidth + diffXy, Y = leastPointPair.matchPoint.Y + halfBorder };
                                    fourthPoint = new CPoint() { X = leastPointPair.matchPoint.X - halfBorder, Y = diffXy };
                                    thirdPoint = new CPoint() { X = leastPointPair.matchPoint.X - halfBorder, Y = cutLinetHeight + diffXy };
                                    break;
                                case Position.右下:
                                    firstPoint = new CPoint() { X = diffXy, Y = leastPointPair.matchPoint.Y + halfBorder };
                                    secondPoint = new CPoint() { X = cutlineWidth + diffXy, Y = leastPointPair.matchPoint.Y + halfBorder };
                                    fourthPoint = new CPoint() { X = leastPointPair.matchPoint.X + halfBorder, Y = diffXy };
                                    thirdPoint = new CPoint() { X = leastPointPair.matchPoint.X + halfBorder, Y = cutLinetHeight + diffXy };
                                    break;
                                case Position.右上:
                                    firstPoint = new CPoint() { X = diffXy, Y = leastPointPair.matchPoint.Y - halfBorder };
                                    secondPoint = new CPoint() { X = cutlineWidth + diffXy, Y = leastPointPair.matchPoint.Y - halfBorder };
                                    fourthPoint = new CPoint() { X = leastPointPair.matchPoint.X + halfBorder, Y = diffXy };
                                    thirdPoint = new CPoint() { X = leastPointPair.matchPoint.X + halfBorder, Y = cutLinetHeight + diffXy };
                                    break;
                            }
                            break;
                        case Position.左下:
                            switch (leastPointPair.matchPoint.position)
                            {
                                case Position.左下:
                                    firstPoint = new CPoint() { X = diffXy, Y = leastPointPair.matchPoint.Y + halfBorder };
                                    secondPoint = new CPoint() { X = cutlineWidth + diffXy, Y = leastPointPair.matchPoint.Y + halfBorder };
                                    fourthPoint = new CPoint() { X = leastPointPair.matchPoint.X - halfBorder, Y = diffXy };
                                    thirdPoint = new CPoint() { X = leastPointPair.matchPoint.X - halfBorder, Y = cutLinetHeight + diffXy };
                                    break;
                                case Position.右下:
                                    firstPoint = new CPoint() { X = diffXy, Y = leastPointPair.matchPoint.Y + halfBorder };
                                    secondPoint = new CPoint() { X = cutlineWidth + diffXy, Y = leastPointPair.matchPoint.Y + halfBorder };
                                    fourthPoint = new CPoint() { X = leastPointPair.matchPoint.X + halfBorder, Y = diffXy };
                                    thirdPoint = new CPoint() { X = leastPointPair.matchPoint.X + halfBorder, Y = cutLinetHeight + diffXy };
                                    break;
                                case Position.右上:
                                    firstPoint = new CPoint() { X = diffXy, Y = leastPointPair.matchPoint.Y - halfBorder };
                                    secondPoint = new CPoint() { X = cutlineWidth + diffXy, Y = leastPointPair.matchPoint.Y - halfBorder };
                                    fourthPoint = new CPoint() { X = leastPointPair.matchPoint.X + halfBorder, Y = diffXy };
                                    thirdPoint = new CPoint() { X = leastPointPair.matchPoint.X + halfBorder, Y = cutLinetHeight + diffXy };
                                    break;
                                case Position.左上:
                                    firstPoint = new CPoint() { X = diffXy, Y = leastPointPair.matchPoint.Y - halfBorder };
                                    secondPoint = new CPoint() { X = cutlineWidth + diffXy, Y = leastPointPair.matchPoint.Y - halfBorder };
                                    fourthPoint = new CPoint() { X = leastPointPair.matchPoint.X - halfBorder, Y = diffXy };
                                    thirdPoint = new CPoint() { X = leastPointPair.matchPoint.X - halfBorder, Y = cutLinetHeight + diffXy };
                                    break;
                            }
                            break;
                        case Position.右上:
                            switch (leastPointPair.matchPoint.position)
                            {
                                case Position.右上:
                                    firstPoint = new CPoint() { X = diffXy, Y = leastPointPair.matchPoint.Y - halfBorder };
                                    secondPoint = new CPoint() { X = cutlineWidth + diffXy, Y = leastPointPair.matchPoint.Y - halfBorder };
                                    fourthPoint = new CPoint() { X = leastPointPair.matchPoint.X + halfBorder, Y = diffXy };
                                    thirdPoint = new CPoint() { X = leastPointPair.matchPoint.X + halfBorder, Y = cutLinetHeight + diffXy };
                                    break;
                                case Position.左下:
                                    firstPoint = new CPoint() { X = diffXy, Y = leastPointPair.matchPoint.Y + halfBorder };
                                    secondPoint = new CPoint() { X = cutlineWidth + diffXy, Y = leastPointPair.matchPoint.Y + halfBorder };
                                    fourthPoint = new CPoint() { X = leastPointPair.matchPoint.X - halfBorder, Y = diffXy };
                                    thirdPoint = new CPoint() { X = leastPointPair.matchPoint.X - halfBorder, Y = cutLinetHeight + diffXy };
                                    break;
                                case Position.左上:
                                    firstPoint = new CPoint() { X = diffXy, Y = leastPointPair.matchPoint.Y - halfBorder };
                                    secondPoint = new CPoint() { X = cutlineWidth + diffXy, Y = leastPointPair.matchPoint.Y - halfBorder };
                                    fourthPoint = new CPoint() { X = leastPointPair.matchPoint.X - halfBorder, Y = diffXy };
                                    thirdPoint = new CPoint() { X = leastPointPair.matchPoint.X - halfBorder, Y = cutLinetHeight + diffXy };
                                    break;
                                case Position.右下:
                                    firstPoint = new CPoint() { X = diffXy, Y = leastPointPair.matchPoint.Y + halfBorder };
                                    secondPoint = new CPoint() { X = diffXy + cutlineWidth, Y = leastPointPair.matchPoint.Y + halfBorder };
                                    fourthPoint = new CPoint() { X = leastPointPair.matchPoint.X + halfBorder, Y = diffXy };
                                    thirdPoint = new CPoint() { X = leastPointPair.matchPoint.X + halfBorder, Y = cutLinetHeight + diffXy };
                                    break;
                            }
                            break;
                        case Position.右下:
                            switch (leastPointPair.matchPoint.position)
                            {
                                case Position.右下:
                                    firstPoint = new CPoint() { X = diffXy, Y = leastPointPair.matchPoint.Y + halfBorder };
                                    secondPoint = new CPoint() { X = diffXy + cutlineWidth, Y = leastPointPair.matchPoint.Y + halfBorder };
                                    fourthPoint = new CPoint() { X = leastPointPair.matchPoint.X + halfBorder, Y = diffXy };
                                    thirdPoint = new CPoint() { X = leastPointPair.matchPoint.X + halfBorder, Y = cutLinetHeight + diffXy };
                                    break;
                                case Position.左上:
                                    firstPoint = new CPoint() { X = diffXy, Y = leastPointPair.matchPoint.Y - halfBorder };
                                    secondPoint = new CPoint() { X = diffXy + cutlineWidth, Y = leastPointPair.matchPoint.Y - halfBorder };
                                    fourthPoint = new CPoint() { X = leastPointPair.matchPoint.X - halfBorder, Y = diffXy };
                                    thirdPoint = new CPoint() { X = leastPointPair.matchPoint.X - halfBorder, Y = diffXy + cutLinetHeight };
                                    break;
                                case Position.左下:
                                    firstPoint = new CPoint() { X = diffXy, Y = leastPointPair.matchPoint.Y + halfBorder };
                                    secondPoint = new CPoint() { X = cutlineWidth + diffXy, Y = leastPointPair.matchPoint.Y + halfBorder };
                                    fourthPoint = new CPoint() { X = leastPointPair.matchPoint.X - halfBorder, Y = diffXy };
                                    thirdPoint = new CPoint() { X = leastPointPair.matchPoint.X - halfBorder, Y = cutLinetHeight + diffXy };
                                    break;
                                case Position.右上:
                                    firstPoint = new CPoint() { X = diffXy, Y = leastPointPair.matchPoint.Y - halfBorder };
                                    secondPoint = new CPoint() { X = cutlineWidth + diffXy, Y = leastPointPair.matchPoint.Y - halfBorder };
                                    fourthPoint = new CPoint() { X = leastPointPair.matchPoint.X + halfBorder, Y = diffXy };
                                    thirdPoint = new CPoint() { X = leastPointPair.matchPoint.X + halfBorder, Y = cutLinetHeight + diffXy };
                                    break;
                            }
                            break;
                    }

                    // The horizontal line is added first and the vertical line second; AutoPutdown
                    // and the paint code read them by those indexes.
                    if (firstPoint != null && secondPoint != null && thirdPoint != null && fourthPoint != null)
                    {

                        CutLine horizontalLine = new CutLine { startPoint = firstPoint, endPoint = secondPoint };
                        CutLine verticalLine = new CutLine { startPoint = fourthPoint, endPoint = thirdPoint };
                        guideLine.Add(horizontalLine);
                        guideLine.Add(verticalLine);
                    }

                }
                #endregion
            }
        }


        /// <summary>
        /// 计算最近的距离对
        /// </summary>
        /// <param name="movePoint">移动点</param>
        /// <param name="typeChenPin">匹配点</param>
        /// <param name="_distance">最短距离</param>
        /// <returns></returns>
        private CPoint GetLeastDistancePoint(CPoint movePoint, TypeChenPin typeChenPin, out float _distance)
        {
            Dictionary<CPoint, float> pointDict = new Dictionary<CPoint, float>();
            _distance = 0;
            CPoint point = null;
            IList<CPoint> matchObjPoint = GetObjAll4Point(typeChenPin.X, typeChenPin.Y, typeChenPin.Width, typeChenPin.Height);
            for (int i = 0; i < matchObjPoint.Count; i++)
            {
                float distance = Get2PointsDistance(movePoint, matchObjPoint[i]);
                pointDict.Add(matchObjPoint[i], distance);
            }
            foreach (var key in pointDict.Keys)
            {
                if (point == null)
                {
                    point = key;
                }
                else if (pointDict[key] < pointDict[point])
                {
                    point = key;
                }
            }
            _distance = pointDict[point];
            return point;
        }
        /// <summary>
        /// 注意参数顺序
        /// </summary>
        /// <param name="movePoint"></param>
        /// <param name="matchPoint"></param>
        /// <returns></returns>
        private float Get2PointsDistance(CPoint movePoint, CPoint matchPoint)
        {
            // The result is |dx| + |dy|, which is the same for either argument order.
            float x = movePoint.X - matchPoint.X; x = x < 0 ? x * -1 : x;
            float y = movePoint.Y - matchPoint.Y; y = y < 0 ? y * -1 : y;
            return x + y;
        }
        /// <summary>
        /// 获得图形四角坐标
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        private List<CPoint> GetObjAll4Point(float x, float y, float width, float height)
        {
            // The corners are returned as 左上 (x, y), 右上 (x + width, y), 左下 (x, y + height) and 右下
            // (x + width, y + height). These tags decide which corner the guide-line and snap code
            // measure from.
            return new List<CPoint>()
            {
                new CPoint {X = x, Y = y,position= Position.左上 },
                new CPoint {X = x+width , Y = y,position= Position.右上 },
                new CPoint {X = x ,Y = y+height ,position= Position.左下},
                new CPoint {X = x+width ,Y = y+height ,position= Position.右下}
            };
        }
        /// <summary>
        /// 设计中的弹出框功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pb_draw_MouseClick(object sender, MouseEventArgs e)
        {
            // Right-click clears any pending outside drag and selects the item under the pointer.
            // The menu appears only over an item, offset by diffPoint, which the host sets to the
            // PictureBox's offset.
            if (e.Button == MouseButtons.Right)
            {
                DragOutSize = null;
                //右击弹出菜单
                listIndex = GetPoitObj(e.X, e.Y);
                if (listIndex != -1)
                {

                    this.whirlMenu.Show(e.X - this.diffPoint.X, e.Y - this.diffPoint.Y);
                }
                this.pb_draw.Refresh();
            }
        }
        /// <summary>
        /// 左旋
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 左旋转90ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // The check runs against the swapped footprint first. Then Width and Height are
            // exchanged and Whirlfile90 receives the direction, the only step that differs from
            // the right rotation.
            if (IsCanWhirl())
            {

                float height = typeChenPinList[listIndex].Height;
                typeChenPinList[listIndex].Height = typeChenPinList[listIndex].Width;
                typeChenPinList[listIndex].Width = height;
                LogicHelper.Whirlfile90(typeChenPinList[listIndex], eRotate.左旋);
                this.pb_draw.Refresh();
            }
            else
            {
                MessageBox.Show("没有旋转空间!");
            }
        }
        /// <summary>
        /// 右旋
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 右旋转90ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Same swap as the left rotation; only the direction passed to Whirlfile90 differs.
            if (IsCanWhirl())
            {
                float width = typeChenPinList[listIndex].Height;
                typeChenPinList[listIndex].Height = typeChenPinList[listIndex].Width;
                typeChenPinList[listIndex].Width = width;
                LogicHelper.Whirlfile90(typeChenPinList[listIndex], eRotate.右旋);
                this.pb_draw.Refresh();
            }
            else
            {
                MessageBox.Show("没有旋转空间!");
            }
        }
        /// <summary>
        /// 判断该纸样是否能选准
        /// </summary>
        /// <returns></returns>
        private bool IsCanWhirl()
        {
            // Keeps the top-left fixed and swaps width and height. Item (10, 10) sized 100 by 40
            // becomes corners (10, 10), (50, 10), (10, 110) and (50, 110); with zhiBorder 0,
            // another item at (30, 80) sized 60 by 60 contains (50, 110), so the rotation is
            // refused. Sheet edges are not checked, and no selection returns true.
            bool canWhirl = true;
            if (listIndex != -1)
            {
                IList<CPoint> objViewList = GetObjAll4Point(typeChenPinList[listIndex].X, typeChenPinList[listIndex].Y, typeChenPinList[listIndex].Height, typeChenPinList[listIndex].Width);//用裁样验证之间交换高与宽
                for (int k = 0; k < typeChenPinList.Count; k++)
                {
                    for (int j = 0; j < objViewList.Count; j++)
                    {
                        if (k != listIndex && objViewList[j].X > typeChenPinList[k].X - zhiBorder && objViewList[j].X < (typeChenPinList[k].X + typeChenPinList[k].Width + zhiBorder)
                            && objViewList[j].Y > typeChenPinList[k].Y - zhiBorder && objViewList[j].Y < (typeChenPinList[k].Y + typeChenPinList[k].Height + zhiBorder))
                        {
                            canWhirl = false;
                            return canWhirl;
                        }
                    }
                }
            }
            return canWhirl;
        }

        /// <summary>
        /// Replaces the item list and starts a drag that carries typeChenPin. DoDragDrop blocks
        /// until the drop finishes, so pb_draw_DragDrop runs before the final repaint here.
        /// </summary>
        public void DragOutSizePic(List<TypeChenPin> typeChenPinList, TypeChenPin typeChenPin)
        {
            //从大画步外拖进来的
            this.typeChenPinList = typeChenPinList;
            isDragOutSize = true;
            DragOutSize = typeChenPin;
            this.DoDragDrop(DragOutSize, DragDropEffects.All);
            pb_draw.Refresh();
        }

        /// <summary>
        /// 从大画步外拖进来的纸样进入画布
        /// </summary>
        private void pb_draw_DragEnter(object sender, DragEventArgs e)
        {
            // Only a drag started by DragOutSizePic is accepted; otherwise Effect stays None and
            // the drop is refused.
            if (DragOutSize != null)
                e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// 从大画步外拖进来的纸样在放开的位置放下
        /// </summary>
        private void pb_draw_DragDrop(object sender, DragEventArgs e)
        {
            // The drop point arrives in screen coordinates and is converted to pb_draw's client
            // coordinates, so the item's top-left lands under the pointer. isDragOutSize is still
            // true here, so IsCanPutDown compares the item with every placed item.
            Point point = pb_draw.PointToClient(new Point(e.X, e.Y));
            TypeChenPin dropObj = DragOutSize.Clone();
            dropObj.X = point.X;
            dropObj.Y = point.Y;
            GetObjFromList(dropObj);
            DoMoveObjPutDown();
            DragOutSize = null;
        }

        private void 移出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listIndex != -1)
            {
                // Only raises OnPutStatusChange with "lock" for the selected item's Oid and
                // SplitIndex; the menu item shows 锁定, and the list itself is unchanged here.
                FireEvent2(typeChenPinList[listIndex].Oid, "lock", typeChenPinList[listIndex].SplitIndex);
                pb_draw.Refresh();
            }
        }

        private void 取消ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listIndex != -1)
            {
                // Only raises OnPutStatusChange with "return"; removing the item is left to the
                // host, e.g. through RemoveListObj.
                FireEvent2(typeChenPinList[listIndex].Oid, "return", typeChenPinList[listIndex].SplitIndex);
                pb_draw.Refresh();
            }
        }
        /// <summary>
        /// Both flags are set only by a successful snap test in DoMoveRectangle or GetObjFromList,
        /// and paint reads them to pick each guide line's colour.
        /// </summary>
        bool changeYline;
        bool changeXline;
        /// <summary>
        /// 区域中双击纸样调出并聚焦纸样
        /// </summary>
        /// <param name="obj"></param>
        public void GetObjFromList(TypeChenPin obj)
        {
            // Starts a new placement: the selection is cleared and a clone is kept as the preview.
            // Guide lines and snap colours are computed from its position, but the item only joins
            // the sheet in DoMoveObjPutDown.
            changeYline = false;
            changeXline = false;
            listIndex = -1;
            ObjFromList = obj.Clone();
            guideLine.Clear();
            DrawAotoGuideLine(ObjFromList, ObjFromList.X, ObjFromList.Y);
            float autox = -1;
            float autoy = -1;
            if (AutoPutdown(ObjFromList, ObjFromList.X, ObjFromList.Y, out autox, out autoy))
            {
                if (autox != -1)
                {
                    changeYline = true;
                }
                if (autoy != -1)
                {
                    changeXline = true;
                }
            }
            pb_draw.Refresh();
        }
        /// <summary>
        /// 双击dataGirdView纸样添加进去
        /// </summary>
        public void DoPutDown()
        {
            // Places the current ObjFromList preview using the same path as a drag-and-drop
            // release.
            DoMoveObjPutDown();
        }

        /// <summary>
        /// isDragOutSize and DragOutSize are set by DragOutSizePic and cleared after a drop or
        /// right-click. dif_X and dif_Y are the grab offset kept from mouse down to mouse up.
        /// </summary>
        private bool isDragOutSize;
        private TypeChenPin DragOutSize;
        public TypeChenPin ObjFromList;
        private float dif_X;
        private float dif_Y;

        /// <summary>
        /// 区域中双击纸样添加
        /// </summary>
        public void DoMoveObjPutDown()
        {
            // Snapping is applied, then the position is checked. Only an accepted item is added to
            // the list, as a clone, and reported as "puted"; a rejected preview is dropped with no
            // event. Either way the preview, guide lines and drag flags are cleared.
            if (ObjFromList != null)
            {
                float autox = 0;
                float autoy = 0;
                if (AutoPutdown(ObjFromList, ObjFromList.X, ObjFromList.Y, out autox, out autoy))
                {
                    if (autox != -1)
                        ObjFromList.X = autox;
                    if (autoy != -1)
                        ObjFromList.Y = autoy;
                }
                if (IsCanPutDown(ObjFromList, isDragOutSize))
                {
                    typeChenPinList.Add(ObjFromList.Clone());
                    FireEvent2(ObjFromList.Oid, "puted", ObjFromList.SplitIndex);
                }
                guideLine.Clear();
                pb_draw.Refresh();
                ObjFromList = null;
                isMoveing = false;
                isDragOutSize = false;
                this.Cursor = Cursors.Default;
                pb_draw.Refresh();
            }
        }

        /// <summary>
        /// 响应在UC左边的纸样LIST区域中返回按扭的事件
        /// </summary>
        /// <param name="obj"></param>
        public void RemoveListObj(TypeChenPin obj)
        {
            //删除的对象多次出现，需要删除多次，这样就不影响全局了
            if (!obj.isExtend)
            {
                typeChenPinList.Remove(obj);
            }
            else
            {
                for (int i = typeChenPinList.Count - 1; i >= 0; i--)
                {
                    if (typeChenPinList[i].Oid == obj.Oid && typeChenPinList[i].SplitIndex == obj.SplitIndex)
                    {
                        typeChenPinList.RemoveAt(i);
                    }
                }
            }
            listIndex = -1;
            pb_draw.Refresh();
        }

        public void ReDraw()
        {
            // Clears stale guide lines before repainting so that no leftover drag guides are
            // drawn.
            guideLine.Clear();
            pb_draw.Refresh();
        }

        public void LockDragArea()
        {
            // Shrinks the area to the last painted page size plus the grip allowance and moves the
            // handles to match. Example: vWidth 180 with a grip 10 wide gives cutlineWidth 190 and
            // RightDownHc.Left 194. NewW and NewH are synced for later MoveCut calls, and
            // OnSizeCompute is not raised.
            if (typeChenPinList.Count > 0)
            {
                float widthAllowance = gripRectangle.width == 10 ? 10 : 0;
                cutlineWidth = vWidth + widthAllowance;
                float heightAllowance = gripRectangle.height == 10 ? 10 : 0;
                cutLinetHeight = vHeight + heightAllowance;
                NewW = cutlineWidth;
                NewH = cutLinetHeight;

                RightDownHc.Left = Convert.ToInt16(cutlineWidth + diffXy);
                RightDownHc.Top = Convert.ToInt16(cutLinetHeight + diffXy);
                RightHC.Left = RightDownHc.Left;
                RightHC.Top = Convert.ToInt16(RightDownHc.Top / 2 - halfBorder);
                DownHc.Left = Convert.ToInt16(RightDownHc.Left / 2 - halfBorder);
                DownHc.Top = RightDownHc.Top;

                ReDraw();
            }
        }

        private void mnuExtend_Click(object sender, EventArgs e)
        {
            if (listIndex != -1 && typeChenPinList.Count > listIndex)
            {
                TypeChenPin typechenObj = typeChenPinList[listIndex];
                // The item's stored rotation is undone first: 右旋 is turned back with 左旋 and vice
                // versa, and 旋转180 is rotated by 180 again. Width and Height are not swapped in
                // this step.
                if (typechenObj.eRotate == eRotate.右旋)
                {
                    LogicHelper.Whirlfile90(typechenObj, eRotate.左旋);
                }
                else if (typechenObj.eRotate == eRotate.左旋)
                {
                    LogicHelper.Whirlfile90(typechenObj, eRotate.右旋);
                }
                else if (typechenObj.eRotate == eRotate.旋转180)
                {
                    LogicHelper.Whirlfile90(typechenObj, eRotate.旋转180);
                }


                // Splitting a multi-unit item: each coalition child becomes its own entry at the
                // parent position plus its offset, with beis 1, isExtend set and ExtendId counting
                // from 1. The parent is removed after the loop; the new entries are appended at
                // the end, so listIndex still points at the parent.
                if (typechenObj.beis > 1 && typechenObj.mn <= 1)
                {
                    int jd = 1;
                    foreach (var itemObj in typechenObj.coalitionList)
                    {
                        var objAdd = itemObj.Clone();
                        objAdd.单刀 = typechenObj.单刀;
                        objAdd.X = objAdd.X + typechenObj.X;
                        objAdd.Y = objAdd.Y + typechenObj.Y;
                        objAdd.isExtend = true;
                        objAdd.PdfFileName = typechenObj.PdfFileName;
                        objAdd.Yins = typechenObj.Yins;
                        objAdd.beis = 1;
                        objAdd.ExtendId = jd;     //因为把连扳的纸样打散，所以同一个id会出现多个，故加一个扩展的id号
                        if (itemObj.picimage != null)
                        {
                            objAdd.picimage = (Image)itemObj.picimage.Clone();
                        }
                        typeChenPinList.Add(objAdd);
                        jd++;
                    }
                    typeChenPinList.RemoveAt(listIndex);
                }
                // For multi-piece items, each mnList entry contributes either its coalition
                // children or itself, reset to a single piece. ExtendId runs on across all new
                // entries, while tmpMn records the index of the mnList entry, and the redrawn
                // image carries that index plus one.
                if (typechenObj.beis >= 1 && typechenObj.mn > 1)
                {
                    int ji = 1;   //扩展行号
                    int jhao = 0; //份数号
                    foreach (TypeChenPin itemObj in typechenObj.mnList)
                    {
                        if (itemObj.coalitionList.Count > 0)
                        {
                            foreach (var itemObj1 in itemObj.coalitionList)
                            {
                                var objAdd = LogicHelper.GetDeepClone(itemObj1);
                                objAdd.单刀 = typechenObj.单刀;
                                objAdd.X = objAdd.X + typechenObj.X;
                                objAdd.Y = objAdd.Y + typechenObj.Y;
                                objAdd.isExtend = true;
                                objAdd.PdfFileName = typechenObj.PdfFileName;
                                objAdd.Yins = typechenObj.Yins;
                                objAdd.beis = 1;
                                objAdd.m = 1;
                                objAdd.n = 1;
                                objAdd.mn = 1;
                                objAdd.tmpMn = jhao;
                                objAdd.ExtendId = ji;
                                objAdd.fristImage = itemObj.fristImage;
                                if (objAdd.fristImage != null)
                                {
                                    DrawItemImage(objAdd, jhao + 1);
                                }
                                typeChenPinList.Add(objAdd);
                                ji++;
                            }
                        }
                        else
                        {
                            var objAdd = LogicHelper.GetDeepClone(itemObj);
                            objAdd.单刀 = typechenObj.单刀;
                            objAdd.X = objAdd.X + typechenObj.X;
                            objAdd.Y = objAdd.Y + typechenObj.Y;
                            objAdd.isExtend = true;
                            objAdd.PdfFileName = typechenObj.PdfFileName;
                            objAdd.Yins = typechenObj.Yins;
                            objAdd.beis = 1;
                            objAdd.ExtendId = ji;
                            //把连片上的东西复制给每一块
                            objAdd.m = 1;
                            objAdd.n = 1;
                            objAdd.mn = 1;
                            objAdd.tmpMn = jhao;
                            if (objAdd.fristImage != null)
                            {
                                DrawItemImage(objAdd, jhao + 1);
                            }
                            typeChenPinList.Add(objAdd);
                            ji++;
                        }
                        jhao++;
                    }
                    typeChenPinList.RemoveAt(listIndex);
                }
                // The message shows even when neither split case applied and only the rotation was
                // undone.
                MessageBox.Show("打散完成");
            }
        }


        /// <summary>
        /// Renders a new image of the item's size, truncated to whole pixels: white fill, the first
        /// image stretched over it, and picNo in red at the top-left. Any exception, such as a
        /// width below 1 making the Bitmap constructor throw, is swallowed and picimage keeps its
        /// old value.
        /// </summary>
        private static void DrawItemImage(TypeChenPin sourceItem, int picNo)
        {
            try
            {
                var picBit = new Bitmap((int)sourceItem.Width, (int)sourceItem.Height);
                var g = Graphics.FromImage(picBit);                       //设置g的底色                     
                g.Clear(Color.White);
                var fNumber = new Font(@"Arial", 6, FontStyle.Bold, GraphicsUnit.Millimeter);
                var brushNumber = new SolidBrush(Color.Red);
                if (sourceItem.fristImage != null)
                {
                    g.DrawImage(sourceItem.fristImage, 0f, 0f, sourceItem.Width, sourceItem.Height);
                }
                g.DrawString(picNo.ToString(), fNumber, brushNumber, 0, 0);
                sourceItem.picimage = picBit;
                g.Dispose();
                fNumber.Dispose();
                brushNumber.Dispose();
            }
            catch (Exception)
            {
            }
        }

        private void 检查是否能切开ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Runs the recursive cut test over every placed item and reports the result in a
            // message box.
            MessageBox.Show(IsCutable(typeChenPinList) ? "能切开" : "不能切开");

        }

        private void 单刀ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Toggling 单刀 changes the item's pen to red and stops its corner marks from being
            // drawn or stored on the next paint.
            if (listIndex != -1 && typeChenPinList.Count > listIndex)
            {
                var temp = typeChenPinList[listIndex];
                temp.单刀 = !temp.单刀;
                pb_draw.Refresh();
            }
        }

        private void ControlDraw_KeyUp(object sender, KeyEventArgs e)
        {
            // On release of Up with an item selected, that item moves up one unit and the sheet
            // repaints.
            if (listIndex != -1 && e.KeyCode == Keys.Up)
            {
                typeChenPinList[listIndex].Y--;
                pb_draw.Refresh();
            }
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip whirlMenu;
        private System.Windows.Forms.ToolStripMenuItem 左旋转90ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 右旋转90ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 移出ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 取消ToolStripMenuItem;
        private System.Windows.Forms.PictureBox pb_draw;
        private System.Windows.Forms.Label DownHc;
        private System.Windows.Forms.Label RightHC;
        private System.Windows.Forms.Label RightDownHc;
        private System.Windows.Forms.Label SizeShow;
        private System.Windows.Forms.ToolStripMenuItem mnuExtend;
        private System.Windows.Forms.ToolStripMenuItem 检查是否能切开ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 单刀ToolStripMenuItem;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, which owns the context menu.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the seven-entry context menu and its handlers, pb_draw docked to fill
        /// with AllowDrop on so that the drag-drop handlers can fire, and the cyan handle labels.
        /// pb_draw is added to Controls first, which is why Load brings the labels to the front.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.whirlMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.左旋转90ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.右旋转90ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.移出ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.取消ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExtend = new System.Windows.Forms.ToolStripMenuItem();
            this.检查是否能切开ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pb_draw = new System.Windows.Forms.PictureBox();
            this.DownHc = new System.Windows.Forms.Label();
            this.RightHC = new System.Windows.Forms.Label();
            this.RightDownHc = new System.Windows.Forms.Label();
            this.SizeShow = new System.Windows.Forms.Label();
            this.单刀ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.whirlMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_draw)).BeginInit();
            this.SuspendLayout();
            // 
            // whirlMenu
            // 
            this.whirlMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.左旋转90ToolStripMenuItem,
            this.右旋转90ToolStripMenuItem,
            this.移出ToolStripMenuItem,
            this.取消ToolStripMenuItem,
            this.mnuExtend,
            this.检查是否能切开ToolStripMenuItem,
            this.单刀ToolStripMenuItem});
            this.whirlMenu.Name = "whirlMenu";
            this.whirlMenu.Size = new System.Drawing.Size(181, 180);
            // 
            // 左旋转90ToolStripMenuItem
            // 
            this.左旋转90ToolStripMenuItem.Name = "左旋转90ToolStripMenuItem";
            this.左旋转90ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.左旋转90ToolStripMenuItem.Text = "左旋转90°";
            this.左旋转90ToolStripMenuItem.Click += new System.EventHandler(this.左旋转90ToolStripMenuItem_Click);
            // 
            // 右旋转90ToolStripMenuItem
            // 
            this.右旋转90ToolStripMenuItem.Name = "右旋转90ToolStripMenuItem";
            this.右旋转90ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.右旋转90ToolStripMenuItem.Text = "右旋转90°";
            this.右旋转90ToolStripMenuItem.Click += new System.EventHandler(this.右旋转90ToolStripMenuItem_Click);
            // 
            // 移出ToolStripMenuItem
            // 
            this.移出ToolStripMenuItem.Name = "移出ToolStripMenuItem";
            this.移出ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.移出ToolStripMenuItem.Text = "锁定";
            this.移出ToolStripMenuItem.Click += new System.EventHandler(this.移出ToolStripMenuItem_Click);
            // 
            // 取消ToolStripMenuItem
            // 
            this.取消ToolStripMenuItem.Name = "取消ToolStripMenuItem";
            this.取消ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.取消ToolStripMenuItem.Text = "取消";
            this.取消ToolStripMenuItem.Click += new System.EventHandler(this.取消ToolStripMenuItem_Click);
            // 
            // mnuExtend
            // 
            this.mnuExtend.Name = "mnuExtend";
            this.mnuExtend.Size = new System.Drawing.Size(180, 22);
            this.mnuExtend.Text = "打散";
            this.mnuExtend.Click += new System.EventHandler(this.mnuExtend_Click);
            // 
            // 检查是否能切开ToolStripMenuItem
            // 
            this.检查是否能切开ToolStripMenuItem.Name = "检查是否能切开ToolStripMenuItem";
            this.检查是否能切开ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.检查是否能切开ToolStripMenuItem.Text = "检查是否能切开";
            this.检查是否能切开ToolStripMenuItem.Click += new System.EventHandler(this.检查是否能切开ToolStripMenuItem_Click);
            // 
            // pb_draw
            // 
            this.pb_draw.BackColor = System.Drawing.Color.Gainsboro;
            this.pb_draw.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pb_draw.Location = new System.Drawing.Point(0, 0);
            this.pb_draw.Margin = new System.Windows.Forms.Padding(0);
            this.pb_draw.Name = "pb_draw";
            this.pb_draw.Size = new System.Drawing.Size(271, 207);
            this.pb_draw.TabIndex = 1;
            this.pb_draw.TabStop = false;
            this.pb_draw.AllowDrop = true;
            this.pb_draw.DragDrop += new System.Windows.Forms.DragEventHandler(this.pb_draw_DragDrop);
            this.pb_draw.DragEnter += new System.Windows.Forms.DragEventHandler(this.pb_draw_DragEnter);
            this.pb_draw.Paint += new System.Windows.Forms.PaintEventHandler(this.pb_draw_Paint);
            this.pb_draw.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pb_draw_MouseClick);
            this.pb_draw.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pb_draw_MouseDown);
            this.pb_draw.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pb_draw_MouseMove);
            this.pb_draw.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pb_draw_MouseUp);
            // 
            // DownHc
            // 
            this.DownHc.AutoSize = true;
            this.DownHc.BackColor = System.Drawing.Color.Cyan;
            this.DownHc.Location = new System.Drawing.Point(119, 65);
            this.DownHc.Name = "DownHc";
            this.DownHc.Size = new System.Drawing.Size(11, 12);
            this.DownHc.TabIndex = 3;
            this.DownHc.Text = " ";
            this.DownHc.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DownHc_MouseDown);
            this.DownHc.MouseLeave += new System.EventHandler(this.DownHc_MouseLeave);
            this.DownHc.MouseHover += new System.EventHandler(this.DownHc_MouseHover);
            this.DownHc.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DownHc_MouseMove);
            this.DownHc.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DownHc_MouseUp);
            // 
            // RightHC
            // 
            this.RightHC.AutoSize = true;
            this.RightHC.BackColor = System.Drawing.Color.Cyan;
            this.RightHC.Location = new System.Drawing.Point(185, 49);
            this.RightHC.Name = "RightHC";
            this.RightHC.Size = new System.Drawing.Size(11, 12);
            this.RightHC.TabIndex = 4;
            this.RightHC.Text = " ";
            this.RightHC.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RightHC_MouseDown);
            this.RightHC.MouseLeave += new System.EventHandler(this.RightHC_MouseLeave);
            this.RightHC.MouseHover += new System.EventHandler(this.RightHC_MouseHover);
            this.RightHC.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RightHC_MouseMove);
            this.RightHC.MouseUp += new System.Windows.Forms.MouseEventHandler(this.RightHC_MouseUp);
            // 
            // RightDownHc
            // 
            this.RightDownHc.AutoSize = true;
            this.RightDownHc.BackColor = System.Drawing.Color.Cyan;
            this.RightDownHc.Location = new System.Drawing.Point(185, 95);
            this.RightDownHc.Name = "RightDownHc";
            this.RightDownHc.Size = new System.Drawing.Size(11, 12);
            this.RightDownHc.TabIndex = 5;
            this.RightDownHc.Text = " ";
            this.RightDownHc.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RightDownHc_MouseDown);
            this.RightDownHc.MouseLeave += new System.EventHandler(this.RightDownHc_MouseLeave);
            this.RightDownHc.MouseHover += new System.EventHandler(this.RightDownHc_MouseHover);
            this.RightDownHc.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RightDownHc_MouseMove);
            this.RightDownHc.MouseUp += new System.Windows.Forms.MouseEventHandler(this.RightDownHc_MouseUp);
            // 
            // SizeShow
            // 
            this.SizeShow.AutoSize = true;
            this.SizeShow.BackColor = System.Drawing.Color.Gainsboro;
            this.SizeShow.Location = new System.Drawing.Point(41, 36);
            this.SizeShow.Name = "SizeShow";
            this.SizeShow.Size = new System.Drawing.Size(41, 12);
            this.SizeShow.TabIndex = 6;
            this.SizeShow.Text = "label1";
            // 
            // 单刀ToolStripMenuItem
            // 
            this.单刀ToolStripMenuItem.Name = "单刀ToolStripMenuItem";
            this.单刀ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.单刀ToolStripMenuItem.Text = "单刀";
            this.单刀ToolStripMenuItem.Click += new System.EventHandler(this.单刀ToolStripMenuItem_Click);
            // 
            // ControlDraw
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pb_draw);
            this.Controls.Add(this.SizeShow);
            this.Controls.Add(this.RightDownHc);
            this.Controls.Add(this.DownHc);
            this.Controls.Add(this.RightHC);
            this.Name = "ControlDraw";
            this.Size = new System.Drawing.Size(271, 207);
            this.Load += new System.EventHandler(this.ControlDraw_Load);
            this.whirlMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pb_draw)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
