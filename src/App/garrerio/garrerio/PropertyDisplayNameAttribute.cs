/*
 * Passes a name to DisplayNameAttribute, so a PropertyGrid shows it instead of the property name.
 */
using System.ComponentModel;

namespace garrerio
{
    // プロパティグリッドに表示するプロパティ名
    public class PropertyDisplayNameAttribute : DisplayNameAttribute
    {
        public PropertyDisplayNameAttribute(string name)
            : base(name)
        {
        }
    }
}
