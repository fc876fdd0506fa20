/*
 * Bundles a list of UserLikeDto rows with Props, ColumnName and ColumnSource strings.
 */
using System.Collections.Generic;

namespace Calratec.Framework.Domain.Entities.Model.Dto
{
	public class UserLikeExcelDto
	{
		public List<UserLikeDto> List { get; set; }
		public string Props { get; set; }
		public string ColumnName { get; set; }
		public string ColumnSource { get; set; }
	}
}
