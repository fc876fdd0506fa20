/*
 * Subclasses TemplateColumn without adding members, carrying only TemplateColumn's own data.
 */
namespace Calratec.Framework.Domain.Entities.Model.Dto
{
	public class TemplateColumnDto : TemplateColumn
	{
	}
}
