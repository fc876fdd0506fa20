using System.Web;

namespace Calratec.Framework.WebApi.Models
{
    /// <summary>
    /// Lowercase property names keep the JSON keys as type, name and url.
    /// </summary>
    public class CreateMenuViewModel
    {
        /// <summary>
        /// 菜单类型
        /// </summary>
        public string type { get; set; }

        /// <summary>
        /// 菜单名字
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// url地址
        /// </summary>
        public string url { get; set; }
    }
}
