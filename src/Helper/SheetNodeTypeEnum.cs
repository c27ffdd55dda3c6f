namespace TalneTor.Helper
{
    /// <summary>
    /// 单元格节点类型，即PF_Name公式的第一个参数
    /// </summary>
    public enum SheetNodeTypeEnum
    {
        /// <summary>
        /// 维度元素
        /// </summary>
        DimensionElement = 5,
    }
}
