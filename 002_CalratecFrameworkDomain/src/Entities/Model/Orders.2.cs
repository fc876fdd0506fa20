using Calratec.Framework.Infrastructure.Extension;
using System;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model
{
	/// <summary>
	/// 订单
	/// </summary>
	[Serializable]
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
        /// `NO`
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 订单编号
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 商户账号Id
        /// </summary>
        public string UserId { get; set; }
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
        /// 状态
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// 菜单Id
        /// </summary>
        public int MenuId { get; set; }
        /// <summary>
        /// 订单名称
        /// </summary>
        public string Title { get; set; }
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
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string CreateName { get; set; }
        /// <summary>
        /// 创建人账号ID
        /// </summary>
        public string CreateId { get; set; }
        /// <summary>
        /// 付款方式
        /// </summary>
        public string ExtFlag { get; set; }
        /// <summary>
        /// 提货方式
        /// </summary>
        public string ExtMore { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? RecTimes { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? RecTimee { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Tag { get; set; }
        /// <summary>
        /// 自定义数值
        /// </summary>
        public string Ext { get; set; }
        /// <summary>
        /// 唯一验证HASH
        /// </summary>
        public string HashExt { get; set; }
        /// <summary>
        /// 账变标记
        /// </summary>
        public int AfterStatus { get; set; }
    }
}
