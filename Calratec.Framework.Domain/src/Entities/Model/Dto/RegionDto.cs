/*
 * Subclasses Region without adding members, so it carries Region's data unchanged.
 */
namespace Calratec.Framework.Domain.Entities.Model.Dto
{
	public class RegionDto : Region
	{
	}
}
