/*
 * Converts loosely typed values to numbers and dates without throwing, and copies objects between
 * types by matching property names through reflection. Parsing goes through ToString and TryParse
 * with the current culture, so null or unparsable input yields the supplied default.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Calratec.Framework.Infrastructure.Extension
{
    /// <summary>
    /// 类型转换与实体映射
    /// </summary>
    public static class ObjectExtension
    {
        public static int ToInt(this object value, int def = 0)
        {
            // Example: null becomes a null string, which TryParse rejects, so def is returned;
            // "3.5" also fails for an int and gives def.
            return int.TryParse(value?.ToString(), out var v) ? v : def;
        }

        public static decimal ToDecimal(this object value, decimal def = 0)
        {
            return decimal.TryParse(value?.ToString(), out var v) ? v : def;
        }

        public static double ToDouble(this decimal value)
        {
            return (double)value;
        }

        /// <summary>
        /// 不是有效日期（空或无法转换）时返回true
        /// </summary>
        public static bool ToDateTimes(this string value)
        {
            return !DateTime.TryParse(value, out _);
        }

        /// <summary>
        /// 转换结果等于默认值（空或无法转换）时返回true
        /// </summary>
        public static bool ToDateTimes(this string value, DateTime def)
        {
            return (DateTime.TryParse(value, out var v) ? v : def) == def;
        }

        /// <summary>
        /// 按同名属性复制到新的目标对象（源为null时返回null）
        /// </summary>
        public static TDst ToDtoMapper<TSrc, TDst>(this TSrc source) where TDst : new()
        {
            if (source == null) return default(TDst);
            var target = new TDst();
            // Walks the writable properties of TDst and looks each up by the same name on TSrc;
            // the copy is shallow, so reference-typed values are shared with the source, not
            // cloned.
            foreach (var to in typeof(TDst).GetProperties().Where(p => p.CanWrite))
            {
                var from = typeof(TSrc).GetProperty(to.Name);
                // A property is copied only if TSrc has it, it is readable and non-indexed, and
                // its type fits the target's; a long source into an int target is skipped, leaving
                // the target's default.
                if (from != null && from.CanRead && from.GetIndexParameters().Length == 0 && to.PropertyType.IsAssignableFrom(from.PropertyType))
                    to.SetValue(target, from.GetValue(source));
            }
            return target;
        }

        public static List<TDst> ToDtoMapperList<TSrc, TDst>(this IEnumerable<TSrc> source) where TDst : new()
        {
            // Each element is mapped on its own, so a null element becomes default(TDst) in the
            // list; a null source sequence makes Select throw.
            return source.Select(x => x.ToDtoMapper<TSrc, TDst>()).ToList();
        }
    }
}
