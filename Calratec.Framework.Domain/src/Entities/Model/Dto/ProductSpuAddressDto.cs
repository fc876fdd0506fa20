/*
 * Pairs one SpuId string with a list of OrderAddressDto entries.
 */
using System.Collections.Generic;

namespace Calratec.Framework.Domain.Entities.Model.Dto
{
	public class ProductSpuAddressDto
	{
		public string SpuId { get; set; }
		public List<OrderAddressDto> List { get; set; }
	}
}
