using System.Collections.Generic;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model.Dto
{
    public partial class AccountDto : Account
    {
        /// <summary>
        /// 当前角色集合
        /// </summary>
        public List<RoleDto> CurrentRoleList { get; set; }
        /// <summary>
        /// 头像Url
        /// </summary>
        public string AvatarUrl { get; set; }
        /// <summary>
        /// 昵称
        /// </summary>
        public string NickName { get; set; }
        /// <summary>
        /// 公众号
        /// </summary>
        public string Mpid { get; set; }
        /// <summary>
        /// 用户账号
        /// </summary>
        public string Uid { get; set; }
        /// <summary>
        /// 用户等级
        /// </summary>
        public int UserLevel { get; set; }
        /// <summary>
        /// 邀请码Id
        /// </summary>
        public string ExtCode { get; set; }
        /// <summary>
        /// 订单数量
        /// </summary>
        public int OrderNum { get; set; }
        /// <summary>
        /// 会员数量
        /// </summary>
        public int UserNum { get; set; }
        /// <summary>
        /// 是否已关闭
        /// </summary>
        public bool IsClose { get; set; }
    }
    

    /// <summary>
    /// 账户扩展信息
    /// </summary>
    public partial class AccountExtDto
    {
        /// <summary>
        /// Free-form extension value for the account.
        /// </summary>
        public string Ext { get; set; }
        /// <summary>
        /// Tag text stored together with Ext.
        /// </summary>
        public string Tag { get; set; }
        /// <summary>
        /// 账户Id
        /// </summary>
        public string Id { get; set; }
    }
    
    /// <summary>
    /// 账户Excel导出
    /// </summary>
    public partial class AccountExcelDto
    {
        /// <summary>
        /// Account rows to export. Props, ColumnName and ColumnSource describe how the columns are
        /// laid out.
        /// </summary>
        public List<AccountDto> List { get; set; }
        /// <summary>
        /// 样式设置
        /// </summary>
        public string Props { get; set; }
        /// <summary>
        /// 列名称
        /// </summary>
        public string ColumnName { get; set; }
        /// <summary>
        /// Source of the column definitions used for this export.
        /// </summary>
        public string ColumnSource { get; set; }
    }
    /// <summary>
    /// 账户首页数据统计Dto
    /// </summary>
    public partial class AccountDatalDto
    {
        ///<summary>
        /// 数量统计
        /// </summary>
        public AccountCountsDto Counts { get; set; }
        ///<summary>
        /// 销量 服务排名
        /// </summary>
        public IEnumerable<AccountSpuDto> AccountSpuDtoList { get; set; }
        ///<summary>
        /// 销量 产品排名
        /// </summary>
        public IEnumerable<AccountSpuDto> AccountSpuDto2List { get; set; }
        ///<summary>
        /// 销量 陪练
        /// </summary>
        public IEnumerable<AccountOrdDto> AccountOrdDtoDtoList { get; set; }
        ///<summary>
        /// 销量 讲师
        /// </summary>
        public IEnumerable<AccountOrdDto> AccountUsrDtoDtoList { get; set; }
        ///<summary>
        /// 报名7日
        /// </summary>
        public IEnumerable<AccountOrdDto> Ordersc7List { get; set; }
        ///<summary>
        /// 支付7日
        /// </summary>
        public IEnumerable<AccountOrdDto> Orderst7List { get; set; }
    }
    /// <summary>
    /// 账户首页数据统计Dto
    /// </summary>
    public partial class AccountCountsDto
    {
        /// <summary>
        /// 会员人数
        /// </summary>
        public int UsersCount { get; set; }
        /// <summary>
        /// 本月展示会员人数
        /// </summary>
        public int UsersMonth { get; set; }
        /// <summary>
        /// 增加会员人数 30天内
        /// </summary>
        public int Users30 { get; set; }
        /// <summary>
        /// 本月增加会员人数
        /// </summary>
        public int Users30Month { get; set; }
        /// <summary>
        /// 订单数量
        /// </summary>
        public int OrdersCount { get; set; }
        /// <summary>
        /// 本月订单数量
        /// </summary>
        public int OrdersMonth { get; set; }
        /// <summary>
        /// 订单金额
        /// </summary>
        public decimal TolCost { get; set; }
        /// <summary>
        /// 本月订单金额
        /// </summary>
        public decimal TolCostMonth { get; set; }
    }
    ///<summary>
    /// 账户首页数据统计Dto
    /// </summary>
    public partial class AccountSpuDto
    {
        /// <summary>
        /// SPU名称
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 统计数量
        /// </summary>
        public int Counts { get; set; }
    }
    ///<summary>
    /// 账户首页数据统计Dto
    /// </summary>
    public partial class AccountOrdDto
    {
        /// <summary>
        /// 讲师
        /// </summary>
        public string CreateName { get; set; }
        /// <summary>
        /// 统计数量
        /// </summary>
        public int Counts { get; set; }
        /// <summary>
        ///  金额
        /// </summary>
        public decimal TolCost { get; set; }
    }
}
