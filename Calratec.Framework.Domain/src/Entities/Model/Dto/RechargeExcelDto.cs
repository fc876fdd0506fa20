/*
 * Bundles a list of RechargeDto rows with Props, ColumnName and ColumnSource strings.
 */
using System.Collections.Generic;

namespace Calratec.Framework.Domain.Entities.Model.Dto
{
	public class RechargeExcelDto
	{
		public List<RechargeDto> List { get; set; }
		public string Props { get; set; }
		public string ColumnName { get; set; }
		public string ColumnSource { get; set; }
	}
}
