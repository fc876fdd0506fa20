using System.Collections.Generic;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model.Dto
{
	public partial class MenuDto: Menu
    {
        /// <summary>
        /// 按钮
        /// </summary>
        public List<string> listButton { get; set; }
    }
}
