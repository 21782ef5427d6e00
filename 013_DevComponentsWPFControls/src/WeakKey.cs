/*
 * Holds an object through a weak reference for use as a key, keeping the hash code taken at
 * construction so the key hashes the same after the object is collected. Equality uses the live
 * target's own Equals and otherwise falls back to comparing hash codes. A null item stores no
 * reference: such a key reports IsNull and IsAlive as true, Item as null and a hash code of 0.
 */
using System;

namespace DevComponents.WPF.Controls
{
    internal class WeakKey<T> : IWeakKey<T>, IEquatable<IWeakKey<T>> where T : class
    {
        #region Fields

        private readonly WeakReference _ItemReference;
        private readonly int _ItemHashCode;

        #endregion Fields

        #region Constructors

        public WeakKey(T item)
        {
            if (item == null)
            {
                return;
            }

            _ItemHashCode = item.GetHashCode();
            _ItemReference = new WeakReference(item);
        }

        #endregion Constructors

        #region Properties

        public bool IsAlive
        {
            get { return _ItemReference == null || _ItemReference.IsAlive; }
        }

        public bool IsNull
        {
            get { return _ItemReference == null; }
        }

        public T Item
        {
            get
            {
                if (_ItemReference == null)
                {
                    return null;
                }

                return (T)_ItemReference.Target;
            }
        }

        #endregion Properties

        #region Methods

        public bool Equals(IWeakKey<T> other)
        {
            return Equals(this, other);
        }

        public override int GetHashCode()
        {
            return _ItemHashCode;
        }

        public static bool Equals(IWeakKey<T> key1, IWeakKey<T> key2)
        {
            if (key1 == null)
            {
                return key2 == null;
            }

            if (key2 == null)
            {
                return false;
            }

            // When key1's target is collected or null, the stored hash codes decide, so two
            // null-item keys, both 0, compare equal.
            if (key1.IsAlive)
            {
                var item = key1.Item;
                if(item != null)
                    return item.Equals(key2.Item);
            }
            return key1.GetHashCode() == key2.GetHashCode();
        }

        #endregion Methods
    }
}
