using Calratec.Framework.Infrastructure.Extension;
using System;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model
{
	public partial class Orders
	{
		/// <summary>
		/// An order header. CreateTime is not nullable and defaults to DateTime.MinValue when it is
		/// not set. Price, Price2, Price3 and Price4 are separate amounts for the total, cash back,
		/// points and subsidy, and none of them is derived from the others. Status follows the
		/// codes in OrdersDto.StatusText, and AfterStatus follows AfterStatusText.
		/// </summary>
		public Orders(){}

        /// <summary>
        /// 推荐者账户账号Id或所属平台账号Id
        /// </summary>
        public string UserId2 { get; set; }
        /// <summary>
        /// 平台账号账号Id
        /// </summary>
        public string UserId3 { get; set; }
        /// <summary>
        /// 配送/快递Id
        /// </summary>
        public string ExpressId { get; set; }
        /// <summary>
        /// POS机Id
        /// </summary>
        public string PosId { get; set; }
        /// <summary>
        /// 菜单Id
        /// </summary>
        public int MenuId { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public int Quantity { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// 返回现金(可提现)
        /// </summary>
        public decimal Price2 { get; set; }
        /// <summary>
        /// 返回积分
        /// </summary>
        public decimal Price3 { get; set; }
        /// <summary>
        /// 补贴
        /// </summary>
        public decimal Price4 { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string CreateName { get; set; }
        /// <summary>
        /// 创建人账号ID
        /// </summary>
        public string CreateId { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Tag { get; set; }
        /// <summary>
        /// 唯一验证HASH
        /// </summary>
        public string HashExt { get; set; }
    }
}
