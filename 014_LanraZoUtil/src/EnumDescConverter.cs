/*
 * Converts enum values to and from the text of their DescriptionAttribute, falling back to the
 * member name when a member has none. The static helpers do the reflection lookups. The
 * converter's overrides route strings and enum values to those helpers, using the enum type given
 * at construction, and pass anything else to EnumConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace LanraZo.Util
{
   public class EnumDescConverter : EnumConverter
   {
      protected Type enumType;

      public static string GetEnumDescription(Enum value)
      {
         // The value's name is looked up as a field, so the value must equal a single declared
         // member.
         FieldInfo fi = value.GetType().GetField(value.ToString());

         DescriptionAttribute[] attributes =
             (DescriptionAttribute[])(fi.GetCustomAttributes(
             typeof(DescriptionAttribute), false));

         return (attributes.Length > 0) ? attributes[0].Description : value.ToString();
      }

      public static string GetEnumDescription(Type value, string name)
      {
         FieldInfo fi = value.GetField(name);

         DescriptionAttribute[] attributes =
             (DescriptionAttribute[])(fi.GetCustomAttributes(
             typeof(DescriptionAttribute), false));

         return (attributes.Length > 0) ? attributes[0].Description : name;
      }

      /// <summary>
      /// Checks each public field in order, matching the description first and then the name, and
      /// the first hit wins. For example, Red with [Description("Bright red")] is found by "Bright
      /// red" or by "Red". With no match, the input string itself is returned, not an enum value.
      /// </summary>
      public static object GetEnumValue(Type value, string description)
      {
         FieldInfo[] fis = value.GetFields();

         foreach (FieldInfo fi in fis)
         {
            DescriptionAttribute[] attributes =
                (DescriptionAttribute[])(fi.GetCustomAttributes(
                typeof(DescriptionAttribute), false));

            if (attributes.Length > 0 && attributes[0].Description == description)
               return fi.GetValue(fi.Name);

            if (fi.Name == description)
               return fi.GetValue(fi.Name);
         }

         return description;
      }

      public EnumDescConverter(Type type) : base(type)
      {
         enumType = type;
      }

      public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
      {
         if (value is Enum && destinationType == typeof(string))
         {
            return GetEnumDescription((Enum)value);
         }
         else
         {
            // A string naming a member is turned into that member's description.
            if (value is string && destinationType == typeof(string))
            {
               return GetEnumDescription(enumType, (string)value);
            }
            else
               return base.ConvertTo(context, culture, value, destinationType);
         }
      }

      public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
      {
         if (value is string)
         {
            return GetEnumValue(enumType, (string)value);
         }
         else
         {
            if (value is Enum)
               return GetEnumDescription((Enum)value);
            else
               return base.ConvertFrom(context, culture, value);
         }
      }
   }
}
