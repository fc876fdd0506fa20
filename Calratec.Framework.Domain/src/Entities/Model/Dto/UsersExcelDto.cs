/*
 * Bundles a list of UsersDto rows with Props, ColumnName and ColumnSource strings.
 */
using System.Collections.Generic;

namespace Calratec.Framework.Domain.Entities.Model.Dto
{
	public class UsersExcelDto
	{
		public List<UsersDto> List { get; set; }
		public string Props { get; set; }
		public string ColumnName { get; set; }
		public string ColumnSource { get; set; }
	}
}
