/*
 * Attribute holding optional Name, Category and Description strings, set by named arguments since
 * the constructor takes none.
 */
using System;

namespace DalviVan.BehaviorTree
{
    public class BehaviorNodeDescriptionAttribute : System.Attribute
    {
        public BehaviorNodeDescriptionAttribute()
        {

        }

        public string Name { get; set; }
        public string Category { get; set; }
        public string Description { get; set; }
    }

}
