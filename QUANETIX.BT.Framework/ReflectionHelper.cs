/*
 * Turns a type's public properties or public fields into PropertyModel records by reflection.
 * Titles are copied from TableFieldAttribute or DescriptionAttribute, and each member type is
 * reduced to a TypeEnum value. Each call reflects anew and returns a fresh list in the order
 * reflection yields the members, without caching or sorting. PropertyModel carries both
 * property-side and field-side data, and each method fills only its own side, leaving the other at
 * defaults.
 */
using QUANETIX.BT.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace QUANETIX.BT.Framework
{
    public class ReflectionHelper
    {
        public static List<PropertyModel> GetPropertyInfos(Type t)
        {
            List<PropertyModel> list = new List<PropertyModel>();
            // GetProperties with no binding flags returns public instance and static properties.
            List<PropertyInfo> props = t.GetProperties().ToList();

            foreach (var item in props)
            {
                // Write-only properties are left out, since their values could not be read.
                if (!item.CanRead)
                {
                    continue;
                }
                PropertyModel model = new PropertyModel();
                TableFieldAttribute attribute = item.GetCustomAttribute<TableFieldAttribute>();
                // Title, IndexOf and IsNeedSort are copied only when IsNotNull accepts the title.
                // Otherwise Description stays null, IndexOf stays 0 and IsNeedSort stays false.
                if (attribute != null && attribute.Title.IsNotNull())
                {
                    model.Description = attribute.Title;
                    model.IndexOf = attribute.IndexOf;
                    model.IsNeedSort = attribute.IsNeedSort;
                }
                model.PropertyName = item.Name;

                model.Info = item;

                // Only exact type matches count. String, enums, decimal and nullable types other
                // than int? all map to TypeEnum.NULL here, while GetFieldInfos also recognises
                // decimal.
                if (item.PropertyType == typeof(int))
                    model.PropertyType = TypeEnum.INT;
                else if (item.PropertyType == typeof(Nullable<int>))
                    model.PropertyType = TypeEnum.NULLABLE_INT;
                else if (item.PropertyType == typeof(bool))
                    model.PropertyType = TypeEnum.BOOL;
                else if (item.PropertyType == typeof(double))
                    model.PropertyType = TypeEnum.DOUBLE;
                else if (item.PropertyType == typeof(float))
                    model.PropertyType = TypeEnum.FLOAT;
                else if (item.PropertyType == typeof(DateTime))
                    model.PropertyType = TypeEnum.DATE;
                else
                    model.PropertyType = TypeEnum.NULL;
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// GetFields returns only public fields. Only static fields, such as constants, have a value
        /// without an instance; an instance field is listed with an empty value.
        /// </summary>
        public static List<PropertyModel> GetFieldInfos(Type t)
        {
            List<FieldInfo> fields = t.GetFields().ToList();
            List<PropertyModel> list = new List<PropertyModel>();
            foreach (var item in fields)
            {
                PropertyModel model = new PropertyModel();
                DescriptionAttribute attribute = item.GetCustomAttribute<DescriptionAttribute>();
                // Fields take their text from DescriptionAttribute rather than
                // TableFieldAttribute, so IndexOf and IsNeedSort keep their defaults.
                if (attribute != null && attribute.Description.IsNotNull())
                {
                    model.Description = attribute.Description;
                }
                model.FieldValue = (item.IsStatic ? item.GetValue(null) : null).ToStr();
                model.FieldName = item.Name;
                model.FieldInfo = item;
                // Uses the same exact-match mapping as for properties, with decimal added.
                if (item.FieldType == typeof(int))
                    model.PropertyType = TypeEnum.INT;
                else if (item.FieldType == typeof(Nullable<int>))
                    model.PropertyType = TypeEnum.NULLABLE_INT;
                else if (item.FieldType == typeof(bool))
                    model.PropertyType = TypeEnum.BOOL;
                else if (item.FieldType == typeof(double))
                    model.PropertyType = TypeEnum.DOUBLE;
                else if (item.FieldType == typeof(float))
                    model.PropertyType = TypeEnum.FLOAT;
                else if (item.FieldType == typeof(DateTime))
                    model.PropertyType = TypeEnum.DATE;
                else if (item.FieldType == typeof(decimal))
                    model.PropertyType = TypeEnum.DECIMAL;
                else
                    model.PropertyType = TypeEnum.NULL;
                list.Add(model);
            }
            return list;
        }
    }
    /// <summary>
    /// 属性信息
    /// </summary>
    [Serializable]
    public class PropertyModel
    {
        /// <summary>
        /// 属性
        /// </summary>
        public PropertyInfo Info { get; set; }
        /// <summary>
        /// 字段信息
        /// </summary>
        public FieldInfo FieldInfo { get; set; }
        /// <summary>
        /// 从左到右的列索引
        /// </summary>
        public int IndexOf { get; set; }

        /// <summary>
        /// Set from TableFieldAttribute.IsNeedSort by GetPropertyInfos, and false when no titled
        /// attribute was found.
        /// </summary>
        public bool IsNeedSort { get; set; }

        public string SortField { get; set; }

        /// <summary>
        /// 属性类型
        /// </summary>
        public TypeEnum PropertyType { get; set; }
        /// <summary>
        /// 属性名
        /// </summary>
        public string PropertyName { get; set; }
        /// <summary>
        /// 字段名
        /// </summary>
        public string FieldName { get; set; }
        /// <summary>
        /// 字段值
        /// </summary>
        public string FieldValue { get; set; }
        /// <summary>
        /// 属性描述
        /// </summary>
        public string Description { get; set; }
    }
}
