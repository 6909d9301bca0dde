namespace Verifier.Controls
{
    using System;

    /// <summary>
    /// 文件数据类型
    /// </summary>
    public enum DocumentDataTypes
    {
        /// <summary>
        /// Unknown comes first, so it takes the value zero and is what an unassigned field of this
        /// type holds.
        /// </summary>
        Unknown,
        /// <summary>
        /// 扫描包
        /// </summary>
        Scan,
        /// <summary>
        /// 普通条码
        /// </summary>
        Single,
        /// <summary>
        /// 并排条码
        /// </summary>
        Multi,
        /// <summary>
        /// 并排条码半成品
        /// </summary>
        MultiUnfinished,
        /// <summary>
        /// 侧堆条码
        /// </summary>
        Stacked,

        /// <summary>
        /// Members have no explicit values, so each number follows declaration order; inserting or
        /// moving a member shifts every later value.
        /// </summary>
        StackedUnfinished,
        /// <summary>
        /// 行内侧堆条码
        /// </summary>
        CrossRowStacked,
        /// <summary>
        /// 二维条码
        /// </summary>
        Single2D,
        /// <summary>
        /// 并排二维条码
        /// </summary>
        Multi2D,
        /// <summary>
        /// 并排二维条码半成品
        /// </summary>
        Multi2DUnfinished,
        /// <summary>
        /// 差分评级
        /// </summary>
        Difference,

        DifferenceEvaluation,
    
        ADB,
        /// <summary>
        /// 标签包
        /// </summary>
        Composite,
        /// <summary>
        /// 标签包半成品
        /// </summary>
        CompositeUnfinished,
        /// <summary>
        /// 静态组件
        /// </summary>
        StaticModule,
        /// <summary>
        /// New members belong after this one so existing numeric values stay unchanged.
        /// </summary>
        StaticModuleUnfinished
    }
}
