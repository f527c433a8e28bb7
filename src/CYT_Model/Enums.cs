namespace CYT_Model
{
    /// <summary>
    /// 画布的工作模式
    /// </summary>
    public enum eTypeControl
    {
        默认,
        精修,
        单张
    }

    /// <summary>
    /// 印刷方式
    /// </summary>
    public enum PrintingType
    {
        块压边
    }

    /// <summary>
    /// 纸样的旋转状态，不旋转为默认
    /// </summary>
    public enum eRotate
    {
        不旋转,
        左旋,
        右旋,
        旋转180
    }

    /// <summary>
    /// 角点在纸样上的位置
    /// </summary>
    public enum Position
    {
        左上,
        右上,
        左下,
        右下
    }
}
