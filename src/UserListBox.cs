/*
 * Draws an owner-drawn ListBox whose rows are TypeChenPin orders, and reads those rows from its
 * own ListBoxItemCollection instead of the base collection. OnMeasureItem gives every row a fixed
 * height. OnPaint walks all items and paints each one in layers: a state fill, greying, the search
 * highlight and the hover fill, then text and a centred thumbnail built by GetTrueImage.
 * OnMouseMove records the hovered item in mouseItem and flags whether the pointer is on that row's
 * small action square. OnMouseClick reads that flag to offer deletion, and OnMouseLeave clears the
 * hover. Public fields such as queryOrder, queryType, isSource and isCheckYins are set from
 * outside and take effect only on the next paint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using CYT_Business;
using CYT_Model;

namespace MiriZo
{
    public delegate void dgSizeCompute();
    public delegate void dgRefreshLable();
    public delegate void dgPutStatusChange(long oid, string changeType, int splitIndex);
    public delegate void dgDragToList(TypeChenPin dragItem);
    public delegate void dgDelPutStatus(long oid);

    public class UserListBox : ListBox
    {
        /// <summary>
        /// Substring to highlight. When it is empty, no row is highlighted. It is a plain field, so
        /// changing it does not repaint the control by itself.
        /// </summary>
        public string queryOrder = string.Empty;
        /// <summary>
        /// Selects the field that queryOrder is matched against: this default value compares
        /// against Oid, and any other string compares against uid.
        /// </summary>
        public string queryType = "查询订单号";
        /// <summary>
        /// Row under the pointer, set by OnMouseMove and cleared by OnMouseLeave. OnPaint compares
        /// it by reference, so only that exact object gets the hover fill.
        /// </summary>
        public TypeChenPin mouseItem;
        /// <summary>
        /// Chooses between the two text layouts used for rows that are not isPuted; true selects
        /// the layout that shows the review and order dates.
        /// </summary>
        public bool isSource;

        /// <summary>
        /// When true, OnPaint greys out rows whose isSourceDrop is set or whose Yins is larger than
        /// this control's Yins.
        /// </summary>
        public bool isCheckYins;

        //累计第一个项目中的应数
        public int Yins;

        //标记正在查询订单中调用的类，是列表项目调用的
        public bool IsQueryItem;

        //储存列表项目
        private ListBoxItemCollection m_Items;

        /// <summary>
        /// Released in Dispose when it is not null.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Setting IsBackground changes the thread that constructs the control, so that thread will
        /// not keep the process alive after all foreground threads end.
        /// </summary>
        public UserListBox()
        {
            //保持线程常有效
            Thread.CurrentThread.IsBackground = true;

            //储存列表项目
            m_Items = new ListBoxItemCollection(this);

            //自绘部分背景
            this.DrawMode = DrawMode.OwnerDrawVariable;

            //开启双缓冲
            //双缓冲技术是防止屏幕闪烁的主流做法。双缓冲技术通过缓冲位图来实现，
            //通常用来在free clip上画图，它所带来的性能和质量上的提高非常大。
            //尽管会消耗一点点内存来保存缓冲，但几乎具有即时更新的外观很值得。
            this.SetStyle(ControlStyles.UserPaint, true);

            //自定义绘图过程而不允许windwos来管理
            this.SetStyle(ControlStyles.DoubleBuffer, true);

            // UserPaint together with AllPaintingInWmPaint sends all drawing, background included,
            // through OnPaint. OptimizedDoubleBuffer renders it off-screen first, so the stacked
            // fills don't flicker.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            // Repaints everything on resize, because the hover strip and the action square are
            // placed from the row width.
            this.SetStyle(ControlStyles.ResizeRedraw, true);

            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        //显示临时项目列表
        public ListBoxItemCollection Items
        {
            // Painting, measuring and hit testing all read rows from here, not from base.Items.
            get { return m_Items; }
        }
        //显示旧项目列表
        internal ListBox.ObjectCollection OldItemSource
        {
            get { return base.Items; }
        }

        /// <summary>
        /// Paints every item, not only those inside the clip region, in fixed layers: state fill,
        /// greying, search highlight, hover, then text and thumbnail. Where two layers apply, the
        /// later one covers the earlier.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // With no rows the method returns before base.OnPaint, so Paint event handlers do not
            // run either.
            if (Items == null)
                return;
            if (Items.Count <= 0)
                return;


            Graphics g = e.Graphics;


            for (int i = 0; i < Items.Count; i++)
            {
                TypeChenPin item = Items[i];
                if (item == null)
                    continue;
                //行矩形尺寸
                Rectangle rectangle = GetItemRectangle(i);

                // This fill is painted first and is covered by any of the following fills. For
                // example, an item with both isdefineId and isLock shows the isLock colour.
                if (item.isdefineId)
                {
                    //以订单大小选中，订单已排定出图
                    using (SolidBrush myBrush = new SolidBrush(Color.FromArgb(255, 204, 204)))
                    {
                        g.FillRectangle(myBrush, new Rectangle(rectangle.X, rectangle.Y, rectangle.Width,
                            rectangle.Height));
                    }
                }

                // The else-if chain makes these fills exclusive: isPuted takes priority over
                // isLock, which takes priority over isBie.
                if (item.isPuted)
                {
                    //以订单大小选中，订单已排定出图
                    using (SolidBrush myBrush = new SolidBrush(Color.FromArgb(204, 255, 204)))
                    {
                        g.FillRectangle(myBrush, new Rectangle(rectangle.X, rectangle.Y, rectangle.Width,
                            rectangle.Height));
                    }
                }
                else if (item.isLock)
                {
                    //以订单大小选中，订单已排定出图
                    using (SolidBrush myBrush = new SolidBrush(Color.FromArgb(255, 255, 204)))
                    {
                        g.FillRectangle(myBrush, new Rectangle(rectangle.X, rectangle.Y, rectangle.Width,
                            rectangle.Height));
                    }
                }
                else if (item.isBie)
                {
                    //以订单大小选中，订单已排定出图
                    using (SolidBrush myBrush = new SolidBrush(Color.CadetBlue))
                    {
                        g.FillRectangle(myBrush, new Rectangle(rectangle.X, rectangle.Y, rectangle.Width,
                            rectangle.Height));
                    }
                }


                //设置显示格式
                if (isCheckYins)
                {
                    // Greying comes after the state fills and hides them. For example, an item
                    // Yins of 500 against a control Yins of 400 is greyed.
                    if (item.isSourceDrop || Yins < item.Yins)
                    {
                        using (SolidBrush myBrush = new SolidBrush(Color.LightGray))
                        {
                            g.FillRectangle(myBrush, new Rectangle(rectangle.X, rectangle.Y, rectangle.Width,
                                rectangle.Height));
                        }
                    }
                }

                //指定订单资料
                if (!string.IsNullOrEmpty(queryOrder))
                {
                    // Matching is a substring test on the decimal text, so a query of 0725
                    // highlights every Oid that contains those digits anywhere.
                    if (queryType == "查询订单号")
                    {
                        if (item.Oid.ToString().Contains(queryOrder))
                        {
                            using (SolidBrush myBrush = new SolidBrush(Color.Yellow))
                            {
                                g.FillRectangle(myBrush, new Rectangle(rectangle.X, rectangle.Y, rectangle.Width,
                                    rectangle.Height));
                            }
                        }
                    }
                    else
                    {
                        if (item.uid.ToString().Contains(queryOrder))
                        {
                            using (SolidBrush myBrush = new SolidBrush(Color.Yellow))
                            {
                                g.FillRectangle(myBrush, new Rectangle(rectangle.X, rectangle.Y, rectangle.Width,
                                    rectangle.Height));
                            }
                        }
                    }
                }

                //指派鼠标所在的项目
                if (mouseItem == item)
                {
                    // The hover fill has alpha 200, so the colours beneath show faintly. The
                    // opaque 40-pixel strip at the right end of the row surrounds the action
                    // square that OnMouseMove tests.
                    using (SolidBrush myBrush = new SolidBrush(Color.FromArgb(200, 192, 224, 248)))
                    {
                        g.FillRectangle(myBrush, new Rectangle(rectangle.X, rectangle.Y, rectangle.Width,
                            rectangle.Height));
                    }

                    using (SolidBrush myBrush = new SolidBrush(Color.FromArgb(252, 233, 161)))
                    {
                        g.FillRectangle(myBrush, new Rectangle(rectangle.Width - 40, rectangle.Y, 40, rectangle.Height));
                    }
                }


                //显示内容


                //文本位置，由于我需要显示图片空间故将文本偏移
                int left = rectangle.Left + 40 + 15;

                //设置文本格式
                Font font1 = new Font("微软雅黑", 9);


                // Text sits right of the thumbnail: left is Left + 55, and the offsets below (+20
                // or +30) start it at 75 or 85 pixels, past the frame that ends at 75. isPuted
                // rows get one centred summary line instead of separate fields.
                if (item.isPuted)
                {
                    Font font2 = new Font("微软雅黑", 8);

                    StringFormat sf = new StringFormat();
                    sf.Alignment = StringAlignment.Center;
                    Color fColor = ForeColor;
                    sf.LineAlignment = StringAlignment.Center;

                    // Later assignments win, so a non-empty importanttip or mederremark turns the
                    // text blue even when isJiaJi made it red.
                    if (item.isJiaJi)
                        fColor = Color.Red;
                    if (item.importanttip.Trim() != "")
                        fColor = Color.Blue;
                    if (!string.IsNullOrWhiteSpace(item.mederremark)) fColor = Color.Blue;

                    // SplitIndex is added as a dash suffix only when it is positive. For example,
                    // Oid 123 with SplitIndex 2 ends in (123-2), and with SplitIndex 0 it ends in
                    // (123).
                    String strText = String.Format("{0}{1}{2}{3}{4}{5}-{6}-{7}-{8}X{9}-{10}-{11}-{12}-{13}M{14}({15}{16})",
                        item.isBie ? "[啤]" : "[切]", item.isZhuanBai ? "[专白]": "", item.isJiaJi ? "[加急]" : "", item.isSingleOrders ? "[单出]-" : "", item.isMultipleOrders ? "[多出]-" : "", item.importanttip.Trim() != "" ? "[" + item.importanttip + "]" : "",
                        item.uid, item.Company, item.Width, item.Height, item.hjg, item.Yins, item.cailiao, item.mn, string.IsNullOrWhiteSpace(item.mederremark) ? "" : "(" + item.mederremark + ")",
                        item.Oid, item.SplitIndex > 0 ? string.Format("-{0}", item.SplitIndex) : "");
                    g.DrawString(strText, font2, new SolidBrush(fColor),
                        new RectangleF(left + 20, rectangle.Top + 3, rectangle.Width - 100, 90), sf);
                    font2.Dispose();
                }
                else
                {
                    // The non-source layout uses three lines at 5, 25 and 45 pixels below the row
                    // top, with flags in a second column at left + 110 to left + 130.
                    if (!isSource)
                    {
                        g.DrawString((item.isBie ? "[啤]" : "[切]") + item.Oid + (item.SplitIndex > 0 ? "-" + item.SplitIndex : ""), font1,
                            new SolidBrush(ForeColor), left + 30, rectangle.Top + 5);
                        g.DrawString("尺寸:" + item.Width + "X" + item.Height, font1,
                            new SolidBrush(Color.Blue), left + 30, rectangle.Top + 25);
                        // For isNearFile rows, Yins is shown in red as an approximate count, with
                        // fristYins next to it as the original count.
                        if (!item.isNearFile)
                            g.DrawString("订单数:" + item.Yins, font1, new SolidBrush(Color.Blue),
                                left + 30, rectangle.Top + 45);
                        else
                            g.DrawString("近似数:" + item.Yins + "(原始数：" + item.fristYins + ")", font1, new SolidBrush(Color.Red),
                                left + 30, rectangle.Top + 45);
                        g.DrawString("倍数：" + item.beis, font1, new SolidBrush(Color.Black), left + 130,
                            rectangle.Top + 5);
                        g.DrawString("款数：" + item.mn, font1, new SolidBrush(Color.Black), left + 130,
                            rectangle.Top + 25);

                        if (item.isSingleOrders)
                        {
                            g.DrawString("单出", font1, new SolidBrush(Color.Blue), left + 110,
                                rectangle.Top + 45);
                        }

                        if (item.isMultipleOrders)
                        {
                            g.DrawString("多出", font1, new SolidBrush(Color.Blue), left + 110,
                                rectangle.Top + 45);
                        }

                        if (item.isJiaJi)
                        {
                            g.DrawString("加急", font1, new SolidBrush(Color.Red), left + 130,
                                rectangle.Top + 45);
                        }

                        // Drawn at Top + 59, below the three standard lines, which still fits
                        // inside the 84-pixel row.
                        if (item.isZhuanBai)
                        {
                            g.DrawString("专白", font1, new SolidBrush(Color.Blue), left + 110,
                                rectangle.Top + 59);
                        }
                    }
                    else
                    {
                        g.DrawString("款数：" + item.mn, font1, new SolidBrush(Color.Black), left + 130,
                            rectangle.Top + 5);
                        g.DrawString((item.isBie ? "[啤]" : "[切]") + item.Oid +
                                     (item.SplitIndex > 0 ? "-" + item.SplitIndex : ""),
                            font1, new SolidBrush(ForeColor), left + 30, rectangle.Top + 5);

                        g.DrawString("订单数量:" + item.Yins, font1, new SolidBrush(Color.Red), left + 30,
                            rectangle.Top + 25);

                        g.DrawString("尺寸:" + item.Width + "X" + item.Height, font1,
                            new SolidBrush(Color.Red), left + 30, rectangle.Top + 45);

                        g.DrawString(
                            item.Oid
                                .ToString()
                            , font1,
                            new SolidBrush(ForeColor), left + 30, rectangle.Top + 59);
                        if (item.isJiaJi)
                        {
                            g.DrawString("加急", font1, new SolidBrush(Color.Red), left+130+72,rectangle.Top + 5);
                        }

                        if (item.isXinFengZifan)
                        {
                            g.DrawString("自反", font1, new SolidBrush(Color.Blue),left+130+55+15,rectangle.Top + 5);
                        }
                        
                        // Both dates are coloured by their distance from now in whole days: blue
                        // when under two days, red otherwise.
                        int differ = GetAbsDays(item.okdate);
                        string date = item.okdate.ToString("MM-dd HH:mm");

                        if (differ < 2)
                        {
                            g.DrawString("审稿:" + date, font1, new SolidBrush(Color.Blue), left + 130,
                                rectangle.Top + 45);
                        }
                        else
                        {
                            g.DrawString("审稿:" + date, font1, new SolidBrush(Color.Red), left + 130,
                                rectangle.Top + 45);
                        }

                        int down = GetAbsDays(item.startDate);
                        string downDate = item.startDate.ToString("MM-dd HH:mm");

                        if (down < 2)
                        {
                            g.DrawString("下单:" + downDate, font1, new SolidBrush(Color.Blue),
                                left + 130, rectangle.Top + 25);
                        }
                        else
                        {
                            g.DrawString("下单:" + downDate, font1, new SolidBrush(Color.Red), left + 130,
                                rectangle.Top + 25);
                        }

                        if (item.isSingleOrders)
                        {
                            g.DrawString("单出", font1, new SolidBrush(Color.Blue), left + 130+20,
                                rectangle.Top + 59);
                        }

                        if (item.isMultipleOrders)
                        {
                            g.DrawString("多出", font1, new SolidBrush(Color.Blue), left + 130+20,
                                rectangle.Top + 59);
                        }
                        
                        if (item.isZhuanBai)
                        {
                            g.DrawString("专白", font1, new SolidBrush(Color.Blue), left + 110,
                                rectangle.Top + 59);
                        }
                    }
                }

                /************* 显示图片 *********************/
                int imageWidth = 70;
                int imageHeight = 60;

                // The thumbnail is drawn only when picimage exists, but the gray frame below is
                // drawn for every row.
                if (item.picimage != null)
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                    //将订单原始的图片设置一个新的图片，这张图片空白处为系统颜色，看起来像工作表背景
                    Image img = GetTrueImage(item, imageWidth, imageHeight);
                    // Vertical placement for an 84-pixel row: (84 - 40) / 2 - 10 puts the top at
                    // Top + 12, so the 60-pixel image ends at Top + 72.
                    g.DrawImage(img,
                        new Rectangle(rectangle.X + 5, (rectangle.Height - 40) / 2 + rectangle.Top - 10, imageWidth, imageHeight));
                    img.Dispose();
                }

                e.Graphics.DrawRectangle(Pens.Gray, rectangle.X + 5, (rectangle.Height - 40) / 2 + rectangle.Top - 10, imageWidth, imageHeight);
                font1.Dispose();
            }

            base.OnPaint(e);
        }

        /// <summary>
        /// TimeSpan.Days drops the partial day, and Math.Abs makes future dates count the same way.
        /// For example, 47 hours ago gives 1 (blue in OnPaint) and 49 hours ago gives 2 (red); 47
        /// hours ahead also gives 1.
        /// </summary>
        private int GetAbsDays(DateTime startDate)
        {
            TimeSpan ts = DateTime.Now - startDate;
            return Math.Abs(ts.Days);
        }

        /// <summary>
        /// Builds a new 70 by 60 bitmap on every call, scales picimage to keep its Width to Height
        /// ratio so the longer side reaches its limit, and centres it.
        /// </summary>
        private Bitmap GetTrueImage(TypeChenPin item, int imageWidth, int imageHeight)
        {
            //标记显示图片的位图
            Bitmap bmp = new Bitmap(imageWidth, imageHeight);
            //绘制工具
            Graphics g = Graphics.FromImage(bmp);

            //设置图片背景
            g.Clear(SystemColors.AppWorkspace);

            // Position and size of the scaled image inside the bitmap. The three shape cases below
            // set the sizes and the centring step then derives left and top.
            float left = 0;
            float top = 0;
            float displayWidth = 0;
            float displayHeight = 0;
            if (item.Oid==20200725070)
            {
                Console.WriteLine($"width:{item.Width} height:{item.Height}");
            }
            //正方形结构处理
            if (item.Width == item.Height)
            {
                // Square sizes use the height limit on both sides. The result is a 60 by 60 image,
                // with left (70 - 60) / 2 = 5 and top 0.
                displayWidth = imageHeight;
                displayHeight = imageHeight;
            }

            //尺寸为长方形时图片截取原则
            //横图时
            if (item.Width > item.Height)
            {
                // Wide images fill the full 70-pixel width, and the height shrinks by the same
                // factor, leaving equal bands above and below.
                float horizontalScaling = imageWidth / item.Width;
                displayWidth = imageWidth;
                displayHeight = item.Height * horizontalScaling;
            }

            //竖图时
            if (item.Width < item.Height)
            {
                //利用比例计算图片宽度
                float verticalScaling = imageHeight / item.Height;
                // Tall images fill the full 60-pixel height, and the width shrinks by the same
                // factor, leaving equal bands left and right.
                displayHeight = imageHeight;
                displayWidth = item.Width * verticalScaling;
            }

            //当 图片没有充满或者超过缩略图设定的大小，则定位图片在中央
            left = (imageWidth - displayWidth) / 2;
            // Leftover space is split evenly on both sides. The following Clear to white repaints
            // the whole bitmap, so those margins end up white, not the AppWorkspace colour set
            // earlier.
            top = (imageHeight - displayHeight) / 2;

            //图上设定截取图片解纹，如果有滚动条则不能充满位图，底部会出现空白区，则可将清除背景色换成系统颜色SystemColors.Window
            g.Clear(Color.White);

            //绘制图片
            if (item.picimage != null)
                g.DrawImage(item.picimage, left, top, displayWidth, displayHeight);
            //释放
            g.Dispose();

            // The Graphics used for drawing has already been disposed, so the bitmap is complete
            // and ready for DrawImage.
            return bmp;
        }

        //自绘字体高度
        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            base.OnMeasureItem(e);

            if (Items == null)
            {
                return;
            }
            if (Items.Count > 0)
            {
                TypeChenPin item = Items[e.Index];
                // Every row gets the same 84-pixel height, which the text offsets up to Top + 59
                // and the thumbnail ending at Top + 72 depend on. With no items, the height set by
                // base.OnMeasureItem is kept.
                e.ItemHeight = 84;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
        }

        /// <summary>
        /// Hit-tests rows in order and stops at the first one that contains the pointer. If no row
        /// contains it, mouseItem keeps its last value until OnMouseLeave.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (Items == null)
                return;

            for (int i = 0; i < Items.Count; i++)
            {
                Rectangle rectangle = GetItemRectangle(i);
                // A 16 by 16 square 12 to 28 pixels from the row's right edge and vertically
                // centred. For an 84-pixel row it spans Top + 34 to Top + 50, inside the 40-pixel
                // hover strip.
                Rectangle tapRectangle = new Rectangle(rectangle.Width - 28, (rectangle.Height - 16) / 2 + rectangle.Top, 16, 16);
                if (rectangle.Contains(e.X, e.Y))
                {
                    if (Items[i] != mouseItem)
                    {
                        mouseItem = Items[i];

                    }

                    if (tapRectangle.Contains(e.X, e.Y))
                    {
                        // IsFocus is the flag OnMouseClick checks before offering deletion, and
                        // the hand cursor shows the user that a click will act.
                        mouseItem.IsFocus = true;
                        Cursor = Cursors.Hand;
                    }
                    else
                    {
                        mouseItem.IsFocus = false;
                        Cursor = Cursors.Arrow;
                    }

                    // Any move over a row repaints the whole control, which keeps the hover fill
                    // matched to mouseItem.
                    Invalidate();
                    return;
                }
            }
        }

        /// <summary>
        /// A click asks about deletion only when the last mouse move left the pointer on a row's
        /// action square. Clicks elsewhere on a row do nothing here beyond base handling.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            if (mouseItem == null)
                return;

            if (mouseItem != null && mouseItem.IsFocus)
            {
                // The item is captured before the modal dialog, because mouse events during the
                // dialog may change or clear mouseItem.
                var removeItem = mouseItem;
                if (MessageBox.Show("confirm to delete", "", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // Cancel leaves the list unchanged; on OK the captured item is removed through
                    // the custom collection.
                    Items.Remove(removeItem);
                }
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // Clearing mouseItem and repainting removes the hover fill and disarms the action
            // square, since OnMouseClick returns at once when mouseItem is null.
            mouseItem = null;
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when disposing is true, meaning on an
            // explicit Dispose call and not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
