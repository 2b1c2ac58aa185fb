/*
 * Copies values between objects: two reflection helpers assign matching properties from a source
 * onto an existing target, one skipping a list of names and one copying only listed names, and a
 * third clones through a JSON round trip. The reflection copies read the runtime types, so
 * properties declared on derived classes take part too.
 */
using System;
using System.Linq;
using System.Reflection;

namespace NG
{
    public static class Object
    {
        /// <summary>
        /// 复制一个对象的属性里面没有exclude包含的字符串
        /// </summary>
        /// <typeparam name="TFrom"></typeparam>
        /// <typeparam name="TTo"></typeparam>
        /// <param name="tFrom">复制的对象</param>
        /// <param name="exclude">排除那些字段复制</param>
        /// <returns></returns>
        public static TTo CopyToExclude<TFrom, TTo>(this TFrom tFrom, TTo tTo, params string[] exclude)
        {
            if (tFrom == null || tTo == null)
                throw new Exception("复制的对象或者目标对象为空！");

            var type = tFrom.GetType();
            // A property is copied only when the target can set it and the source has one of the
            // same name whose type FullName matches exactly, so int to long or int to int? is
            // silently skipped.
            foreach (var prop in tTo.GetType().GetProperties())
            {
                if (prop.SetMethod == null)//无Set方法,跳过赋值
                    continue;

                if (exclude.Contains(prop.Name))
                    continue;

                var info = type.GetProperty(prop.Name);
                if (info != null && info.PropertyType.FullName == prop.PropertyType.FullName)
                {
                    // Values are assigned as they are, so reference-typed properties end up shared
                    // between source and target.
                    prop.SetValue(tTo, info.GetValue(tFrom));
                }
            }
            return tTo;
        }

        /// <summary>
        /// 复制一个对象的属性里面contains包含的字符
        /// </summary>
        /// <typeparam name="TFrom"></typeparam>
        /// <typeparam name="TTo"></typeparam>
        /// <param name="tFrom"></param>
        /// <param name="contains"></param>
        /// <returns></returns>
        public static TTo CopyToContains<TFrom, TTo>(this TFrom tFrom, TTo tTo, params string[] contains)
        {
            if (tFrom == null || tTo == null)
                throw new Exception("复制的对象或者目标对象为空！");

            var type = tFrom.GetType();
            foreach (var prop in tTo.GetType().GetProperties())
            {
                if (prop.SetMethod == null)//无Set方法,跳过赋值
                    continue;

                // Unlike CopyToExclude, an empty contains list copies nothing.
                if (contains.Contains(prop.Name) == false)
                    continue;

                var info = type.GetProperty(prop.Name);
                if (info != null && info.PropertyType.FullName == prop.PropertyType.FullName)
                {
                    prop.SetValue(tTo, info.GetValue(tFrom));
                }
            }
            return tTo;
        }

        /// <summary>
        /// 使用Json进行拷贝
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="from"></param>
        /// <returns></returns>

        public static T CopyWithJson<T>(this T from) where T : new()
        {
            // The result is a new T holding whatever the JSON form of from carries.
            return from.ObjectToJson().JsonToObject<T>();
        }
    }
}
