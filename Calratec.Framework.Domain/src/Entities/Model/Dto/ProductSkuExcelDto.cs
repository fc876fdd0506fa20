/*
 * Groups a list of ProductSkuDto rows with three plain strings: Props, ColumnName and
 * ColumnSource.
 */
using System.Collections.Generic;

namespace Calratec.Framework.Domain.Entities.Model.Dto
{
	public class ProductSkuExcelDto
	{
		public List<ProductSkuDto> List { get; set; }
		public string Props { get; set; }
		public string ColumnName { get; set; }
		public string ColumnSource { get; set; }
	}
}
