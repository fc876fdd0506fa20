/*
 * Subclasses TemplateArea without adding members, carrying only TemplateArea's own data.
 */
namespace Calratec.Framework.Domain.Entities.Model.Dto
{
	public class TemplateAreaDto : TemplateArea
	{
	}
}
