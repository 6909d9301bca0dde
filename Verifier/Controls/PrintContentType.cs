namespace Verifier.Controls
{
    /// <summary>
    /// 打印内容类型
    /// </summary>
    public enum PrintContentType
    {
        /// <summary>
        /// 文本
        /// </summary>
        Text,
        /// <summary>
        /// 文本块
        /// </summary>
        TextBlock,
        /// <summary>
        /// 带标题文本
        /// </summary>
        TextWithHeader,
        /// <summary>
        /// 带图片文本块
        /// </summary>
        TextBlockWithImage,
        /// <summary>
        /// 图片
        /// </summary>
        Image,
        /// <summary>
        /// 可缩小图片
        /// </summary>
        ImageCanBeDrawnSmaller,
        /// <summary>
        /// 自绘码表
        /// </summary>
        SelfDrawCodeTable,
        /// <summary>
        /// 自绘纠错码字
        /// </summary>
        SelfDrawECCCodeWord,
        /// <summary>
        /// 自绘译码
        /// </summary>
        SelfDrawDecoderResult,
        /// <summary>
        /// 自绘条码详细
        /// </summary>
        SelfDrawHRDetailed,
        /// <summary>
        /// 打印新页面
        /// </summary>
        NewPage
    }
}
