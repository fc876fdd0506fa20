#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model.Dto
{
    /// <summary>
    /// ColumnsConfig
    /// </summary>
	public partial class ColumnsConfigDto: ColumnsConfig
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ColumnsConfigDto(){}
    }
}
