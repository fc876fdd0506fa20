/*
 * Subclasses UserLike without adding members, carrying only UserLike's own data.
 */
namespace Calratec.Framework.Domain.Entities.Model.Dto
{
	public class UserLikeDto : UserLike
	{
	}
}
