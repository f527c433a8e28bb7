/*
 * Plain mutable geometry types used by the layout code: a point, a line of two points, a corner of
 * one horizontal and one vertical line, the four corners of an area, and the grip strip. All are
 * classes, so a CutLine holds references to its points, and moving a CPoint moves it for every
 * line that shares it. GripRectangle is filled in place by LogicHelper.GetCreatePageSize rather
 * than returned.
 */
namespace CYT_Model
{
    /// <summary>
    /// 坐标点
    /// </summary>
    public class CPoint
    {
        public float X { get; set; }
        public float Y { get; set; }
        /// <summary>
        /// 该点是纸样的哪一个角
        /// </summary>
        public Position position { get; set; }
    }

    /// <summary>
    /// 移动点与匹配点的一对
    /// </summary>
    public class CPointPair
    {
        public CPoint movePoint { get; set; }
        public CPoint matchPoint { get; set; }
    }

    /// <summary>
    /// 一条线
    /// </summary>
    public class CutLine
    {
        /// <summary>
        /// LogicHelper always builds lines from the start point to the end point in the direction
        /// it measures, so a zero-length line has equal points.
        /// </summary>
        public CPoint startPoint { get; set; }
        public CPoint endPoint { get; set; }
    }

    /// <summary>
    /// 一个角位：一条横线，一条纵线
    /// </summary>
    public class Corner
    {
        /// <summary>
        /// 横线
        /// </summary>
        public CutLine rowLine { get; set; }
        /// <summary>
        /// 纵线
        /// </summary>
        public CutLine cellLine { get; set; }
    }

    /// <summary>
    /// 四个角位
    /// </summary>
    public class CornerList
    {
        public Corner leftUpCorner { get; set; }
        public Corner rightUpCorner { get; set; }
        public Corner leftDownCorner { get; set; }
        public Corner rightDownCorner { get; set; }
    }

    /// <summary>
    /// 咬口区域
    /// </summary>
    public class GripRectangle
    {
        public float X { get; set; }
        public float Y { get; set; }
        public float width { get; set; }
        public float height { get; set; }
    }
}
