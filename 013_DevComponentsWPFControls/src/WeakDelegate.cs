/*
 * Keeps a delegate's target only through a WeakReference, alongside its MethodInfo, so storing it
 * does not keep the target alive. GetIfAlive rebuilds a TDelegate from these while the target
 * exists. A static method has no target and always rebuilds.
 */
using System;
using System.Reflection;

namespace DevComponents.WPF.Controls
{
    internal struct WeakDelegate<TDelegate> : IEquatable<WeakDelegate<TDelegate>> where TDelegate : class
    {
        private readonly WeakReference _TargetRef;
        private readonly MethodInfo _Method;

        public WeakDelegate(TDelegate del)
            : this()
        {
            object targetInstance = (del as Delegate).Target;
            _TargetRef = (targetInstance != null ? new WeakReference(targetInstance) : null);
            _Method = (del as Delegate).Method;
        }

        /// <summary>
        /// Returns null once the target has been collected. Each call creates a new delegate
        /// instance.
        /// </summary>
        public TDelegate GetIfAlive()
        {
            object target = null;
            if (_TargetRef != null)
            {
                if ((target = _TargetRef.Target) == null)
                    return null;
            }
            return Delegate.CreateDelegate(typeof(TDelegate), target, _Method) as TDelegate;
        }

        public override bool Equals(object obj)
        {
            return obj is WeakDelegate<TDelegate> && Equals((WeakDelegate<TDelegate>)obj);
        }

        public override int GetHashCode()
        {
            return ((_TargetRef != null) ? _TargetRef.GetHashCode() : 0) * 397 ^ ((_Method != null) ? _Method.GetHashCode() : 0);
        }

        /// <summary>
        /// Equal when the MethodInfo matches and either both are static or both targets resolve to
        /// the same object. Two instances whose targets are both collected compare equal, because
        /// both Target values are null.
        /// </summary>
        public bool Equals(WeakDelegate<TDelegate> other)
        {
            if (_Method != other._Method)
                return false;
            if (_TargetRef == null)
                return (other._TargetRef == null);
            if (other._TargetRef == null)
                return false;
            return (_TargetRef.Target == other._TargetRef.Target);
        }
    }
}
