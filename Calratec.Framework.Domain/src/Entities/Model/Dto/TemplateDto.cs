/*
 * Extends Template with a ColumnList holding TemplateColumnDto items.
 */
using System.Collections.Generic;

namespace Calratec.Framework.Domain.Entities.Model.Dto
{
	public class TemplateDto : Template
	{
		public List<TemplateColumnDto> ColumnList { get; set; }
	}
}
