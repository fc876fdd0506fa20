#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model.Dto
{
    /// <summary>
    /// LoginLog
    /// </summary>
	public partial class LoginLogDto: LoginLog
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public LoginLogDto(){}
    }
}
