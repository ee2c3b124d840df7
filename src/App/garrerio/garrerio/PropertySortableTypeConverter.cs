/*
 * Makes a PropertyGrid list properties in the order Type.GetProperties returns them instead of
 * alphabetically. A type opts in through a TypeConverter attribute, as Cset does.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace garrerio
{
    // プロパティグリッドに、プロパティを宣言順で並べる TypeConverter
    public class PropertySortableTypeConverter : TypeConverter
    {
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);
            List<string> names = new List<string>();
            foreach (PropertyInfo pi in value.GetType().GetProperties()) {
                names.Add(pi.Name);
            }
            // Sort with a name array puts those names first in that order; any descriptor not
            // named follows in default order.
            return pdc.Sort(names.ToArray());
        }
    }
}
