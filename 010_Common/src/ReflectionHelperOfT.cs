/*
 * Static helpers that pull member information out of lambdas over TType, such as x => x.Name. Each
 * method rejects a null expression. Every method except GetPath also requires the lambda body to
 * be a member access; GetAttribute and GetXmlName then hand the member to the non-generic
 * ReflectionHelper.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Common
{
    public static class ReflectionHelper<TType>
    {
        public static string GetPath<TResult>(Expression<Func<TType, TResult>> selectorExpression)
        {
            if (selectorExpression == null)
            {
                throw new ArgumentNullException("selectorExpression");
            }
            
            // This works on the expression's text: x => x.Address.City prints as "x =>
            // x.Address.City", and splitting on '.' and dropping the first piece gives
            // "Address.City". Any casts or method calls in the body end up in this text as well.
            return string.Join(".", selectorExpression.ToString().Split('.').Skip(1));
        }

        public static string GetPropertyName<TResult>(Expression<Func<TType, TResult>> selectorExpression)
        {
            if (selectorExpression == null)
            {
                throw new ArgumentNullException("selectorExpression");
            }
            
            // A body wrapped in a conversion, as when a value-type member is selected through an
            // object result, is a UnaryExpression and fails this check.
            MemberExpression m = selectorExpression.Body as MemberExpression;
            if (m == null) 
            {
                throw new ArgumentException("The body must be a member expression");
            }

            // Only the last member is returned, so x => x.Address.City yields "City".
            return m.Member.Name;
        }

        public static TAttribute GetAttribute<TResult, TAttribute>(Expression<Func<TType, TResult>> selectorExpression) where TAttribute : Attribute
        {
            if (selectorExpression == null)
            {
                throw new ArgumentNullException("selectorExpression");
            }
            
            MemberExpression m = selectorExpression.Body as MemberExpression;
            if (m == null) 
            {
                throw new ArgumentException("The body must be a member expression");
            }

            return ReflectionHelper.GetAttribute<TAttribute>(m.Member);
        }

        public static PropertyInfo GetPropertyInfo<TProperty>(Expression<Func<TType, TProperty>> propertyLambda)
        {
            if (propertyLambda == null)
            {
                throw new ArgumentNullException("propertyLambda");
            }

            Type type = typeof(TType);

            MemberExpression member = propertyLambda.Body as MemberExpression;
            if (member == null)
            {
                throw new ArgumentException(string.Format("Expression '{0}' refers to a method, not a property.", propertyLambda));
            }

            // A member expression can also name a field; only properties pass here.
            PropertyInfo propInfo = member.Member as PropertyInfo;
            if (propInfo == null)
            {
                throw new ArgumentException(string.Format("Expression '{0}' refers to a field, not a property.", propertyLambda));
            }

            // ReflectedType is the type the property was found on. For x => x.Address.City that
            // type is Address rather than TType, so a nested path is rejected unless that type is
            // TType or a base of it.
            if (type != propInfo.ReflectedType && !type.IsSubclassOf(propInfo.ReflectedType))
            {
                throw new ArgumentException(string.Format("Expression '{0}' refers to a property that is not from type {1}.", propertyLambda, type));
            }

            return propInfo;
        }
        
        public static string GetXmlName<TResult>(Expression<Func<TType, TResult>> selectorExpression)
        {
            if (selectorExpression == null)
            {
                throw new ArgumentNullException("selectorExpression");
            }
            
            MemberExpression m = selectorExpression.Body as MemberExpression;
            if (m == null) 
            {
                throw new ArgumentException("The body must be a member expression");
            }

            return ReflectionHelper.GetXmlName(m.Member, true);
        }
    }
}
