/*
 * Subclasses UserInvoice without adding members, carrying only UserInvoice's own data.
 */
namespace Calratec.Framework.Domain.Entities.Model.Dto
{
	public class UserInvoiceDto : UserInvoice
	{
	}
}
