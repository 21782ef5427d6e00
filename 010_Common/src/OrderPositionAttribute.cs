/*
 * Attaches an integer position to a field; AttributeUsage allows only fields, and the value is
 * fixed at construction.
 */
using System;

namespace Common
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class OrderPositionAttribute: Attribute
    {
        private readonly int position;

        public int Position 
        { 
            get 
            { 
                return this.position;
            }
        }

        public OrderPositionAttribute(int position)
        {
            this.position = position;
        }
    }
}
