/*
 * Subclasses UserAddress without adding members, carrying only UserAddress's own data.
 */
namespace Calratec.Framework.Domain.Entities.Model.Dto
{
	public class UserAddressDto : UserAddress
	{
	}
}
