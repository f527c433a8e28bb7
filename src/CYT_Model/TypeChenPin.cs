using System;
using System.Collections.Generic;
using System.Drawing;

namespace CYT_Model
{
    /// <summary>
    /// 订单纸样：新建时是一贝一款的单块纸样
    /// </summary>
    public class TypeChenPin
    {
        /// <summary>
        /// 订单号
        /// </summary>
        public long Oid { get; set; }
        /// <summary>
        /// 拆分号
        /// </summary>
        public int SplitIndex { get; set; }
        /// <summary>
        /// 打散后的扩展号
        /// </summary>
        public int ExtendId { get; set; }
        public string uid { get; set; }
        public string Company { get; set; }
        /// <summary>
        /// 后加工
        /// </summary>
        public string hjg { get; set; }
        /// <summary>
        /// 材料
        /// </summary>
        public string cailiao { get; set; }
        public string PdfFileName { get; set; }
        /// <summary>
        /// 重要提示，不为null
        /// </summary>
        public string importanttip { get; set; } = string.Empty;
        public string mederremark { get; set; }

        /// <summary>
        /// 画布上的位置与尺寸
        /// </summary>
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        /// <summary>
        /// 单块纸样的原始尺寸
        /// </summary>
        public float fristWidth { get; set; }
        public float fristHeight { get; set; }

        /// <summary>
        /// 印数
        /// </summary>
        public int Yins { get; set; }
        /// <summary>
        /// 原始印数
        /// </summary>
        public int fristYins { get; set; }
        /// <summary>
        /// 连贝数
        /// </summary>
        public int beis { get; set; } = 1;
        /// <summary>
        /// 款数 m X n
        /// </summary>
        public int m { get; set; } = 1;
        public int n { get; set; } = 1;
        public int mn { get; set; } = 1;
        /// <summary>
        /// 打散后来自第几份
        /// </summary>
        public int tmpMn { get; set; }

        public bool isJiaJi { get; set; }
        public bool 现场跟色 { get; set; }
        public bool 跟样 { get; set; }
        public bool 单刀 { get; set; }
        public bool isPuted { get; set; }
        public bool isLock { get; set; }
        /// <summary>
        /// true为啤，false为切
        /// </summary>
        public bool isBie { get; set; }
        public bool isblockPack { get; set; }
        public bool isExtend { get; set; }
        public bool isdefineId { get; set; }
        public bool isSourceDrop { get; set; }
        public bool isZhuanBai { get; set; }
        public bool isSingleOrders { get; set; }
        public bool isMultipleOrders { get; set; }
        public bool isNearFile { get; set; }
        public bool isXinFengZifan { get; set; }
        /// <summary>
        /// 鼠标在列表行的操作方块上
        /// </summary>
        public bool IsFocus { get; set; }

        /// <summary>
        /// 审稿日期
        /// </summary>
        public DateTime okdate { get; set; }
        /// <summary>
        /// 下单日期
        /// </summary>
        public DateTime startDate { get; set; }

        public Image picimage { get; set; }
        /// <summary>
        /// 单块纸样的原始图片
        /// </summary>
        public Image fristImage { get; set; }
        public eRotate eRotate { get; set; }

        /// <summary>
        /// 连贝的纸样，位置相对本纸样
        /// </summary>
        public List<TypeChenPin> coalitionList { get; set; } = new List<TypeChenPin>();
        /// <summary>
        /// m X n 的纸样，位置相对本纸样
        /// </summary>
        public List<TypeChenPin> mnList { get; set; } = new List<TypeChenPin>();
        /// <summary>
        /// 款之间的线，相对本纸样
        /// </summary>
        public List<CutLine> mnCutLine { get; set; } = new List<CutLine>();
        /// <summary>
        /// 贝之间的线，相对本纸样
        /// </summary>
        public List<CutLine> beisCutLine { get; set; } = new List<CutLine>();

        /// <summary>
        /// 浅复制，列表与图片与原纸样共用
        /// </summary>
        public TypeChenPin Clone()
        {
            return (TypeChenPin)MemberwiseClone();
        }
    }
}
