/*
 * Gives the partial Power class a public parameterless constructor that does nothing.
 */
using System;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model
{
	public partial class Power
	{
		public Power(){}
  
	}
}
