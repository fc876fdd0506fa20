/*
 * Checks that OrdersDto.StatusText turns order status codes into their display text, and that an
 * unmapped code such as 70 gives an empty string.
 */
using Calratec.Framework.Domain.Entities.Model.Dto;
using Xunit;

namespace Calratec.Tests
{
    public class DomainRulesTests
    {
        [Theory]
        [InlineData(10, "待支付")]
        [InlineData(20, "已支付")]
        [InlineData(60, "已完成")]
        [InlineData(100, "已取消")]
        [InlineData(70, "")]
        public void OrderStatusTextFollowsTheLifecycleCodes(int status, string text)
        {
            Assert.Equal(text, new OrdersDto { Status = status }.StatusText);
        }
    }
}
