/*
 * Extends Users with extra strings (encryptedData, iv, session_key, OkPassword), order, coupon and
 * collect counters, money and score values, and an IntroducerUser. Two read-only properties turn
 * the inherited Level and Status codes into Chinese labels. Income, Balance and Integral are
 * strings while Score is decimal.
 */
namespace Calratec.Framework.Domain.Entities.Model.Dto
{
    public class UsersDto : Users
    {
        public string encryptedData { get; set; }
        public string iv { get; set; }
        public string session_key { get; set; }
        public string OkPassword { get; set; }
        public string Integral { get; set; }
        public double Discount { get; set; }
        public string Income { get; set; }
        public string Balance { get; set; }
        public int Orders { get; set; }
        public int Orders30 { get; set; }
        public int Orders40 { get; set; }
        public int Orders60 { get; set; }
        public int Orders60s { get; set; }
        public int Coupon { get; set; }
        public int Collect { get; set; }
        public decimal Score { get; set; }
        public string Avgs { get; set; }
        public Users IntroducerUser { get; set; }
		/// <summary>
		/// Switches on the inherited Level: 0, 10 and 20 each map to a label. Any other value, for
		/// example 5 or 30, falls out of the switch and yields an empty string.
		/// </summary>
		public string LevelText
        {
            get
            {
                switch (Level)
                {
                    case 0: return "游客";
                    case 10: return "医生";
                    case 20: return "机构";
				}
                return "";
            }
        }
		/// <summary>
		/// Switches on the inherited Status: codes 0, 10, 20, 30 and 40 each map to a label. An
		/// unlisted code such as 15 returns an empty string.
		/// </summary>
		public string StatusText
        {
            get
            {
                switch (Status)
                {
                    case 0: return "用户";
                    case 10: return "申请中";
                    case 20: return "已驳回";
                    case 30: return "商家";
                    case 40: return "师傅";

                }
                return "";
            }
        }
    }
}
