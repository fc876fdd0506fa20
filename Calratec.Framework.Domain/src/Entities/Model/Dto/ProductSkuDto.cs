#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model.Dto
{
    /// <summary>
    /// 产品规格(Sku)货品
    /// </summary>
    public partial class ProductSkuDto : ProductSku
    {
        /// <summary>
        /// 产品数量
        /// </summary>
        public int Quantity { get; set; }
        /// <summary>
        /// 序号
        /// </summary>
        public int No { get; set; }
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool Checked { get; set; }
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool Select { get; set; }
    }
}
