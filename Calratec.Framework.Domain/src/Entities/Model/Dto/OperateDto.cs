#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model.Dto
{
    /// <summary>
    /// OperateDto
    /// </summary>
	public partial class OperateDto: Operate
    {
    }
}
