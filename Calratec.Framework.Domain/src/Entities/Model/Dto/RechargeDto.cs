/*
 * Subclasses Recharge without adding members, so it carries exactly Recharge's data.
 */
namespace Calratec.Framework.Domain.Entities.Model.Dto
{
    public class RechargeDto : Recharge
    {
    }
}
