#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model.Dto
{
    /// <summary>
    /// ColumnsAccount
    /// </summary>
    public partial class ColumnsAccountDto : ColumnsAccount
    {
    }
}
