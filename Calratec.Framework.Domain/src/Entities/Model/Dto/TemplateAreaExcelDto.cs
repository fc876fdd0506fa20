/*
 * Groups a list of TemplateAreaDto rows with three plain strings: Props, ColumnName and
 * ColumnSource.
 */
using System.Collections.Generic;

namespace Calratec.Framework.Domain.Entities.Model.Dto
{
	public class TemplateAreaExcelDto
	{
		public List<TemplateAreaDto> List { get; set; }
		public string Props { get; set; }
		public string ColumnName { get; set; }
		public string ColumnSource { get; set; }
	}
}
