/*
 * Resource dictionary that keeps one skin dictionary merged, chosen by SkinColor. Each skin's
 * dictionary is stored in this dictionary under one of the three component keys. Changing
 * SkinColor removes the old skin's dictionary from MergedDictionaries and merges the new one. The
 * constructor loads the markup before setting the color, so the keyed skin dictionaries exist when
 * the setter looks them up.
 */
using System.Collections.Generic;
using System.Windows;

namespace DevComponents.WPF.Controls
{
    public partial class Office2010VisualStyleResources : ResourceDictionary
    {
        #region Keys

        public static readonly ComponentResourceKey BlueSkinKey = new ComponentResourceKey(typeof(Office2010VisualStyleResources), "BlueSkinKey");
        public static readonly ComponentResourceKey SilverSkinKey = new ComponentResourceKey(typeof(Office2010VisualStyleResources), "SilverSkinKey");
        public static readonly ComponentResourceKey BlackSkinKey = new ComponentResourceKey(typeof(Office2010VisualStyleResources), "BlackSkinKey");

        #endregion
        
        public Office2010VisualStyleResources() : this(Office2010SkinColor.Blue) { }

        public Office2010VisualStyleResources(Office2010SkinColor color)
        {
            InitializeComponent();
            this.SkinColor = color;
        }

        private Office2010SkinColor _SkinColor;

        public Office2010SkinColor SkinColor
        {
            get { return _SkinColor; }
            set
            {
                // Reassigning the current color does nothing, so the same dictionary is never
                // merged twice.
                if (this._SkinColor != value)
                {
                    // Unload runs before the field changes because it needs the old color to find
                    // the dictionary to remove.
                    this.UnloadSkin(_SkinColor);
                    _SkinColor = value;
                    this.LoadSkin(_SkinColor);
                }
            }
        }

        private void LoadSkin(Office2010SkinColor skin)
        {
            var skinKey = GetSkinKey(skin);
            // An unmapped color, or a key not present in this dictionary, merges nothing. A keyed
            // resource that is not a ResourceDictionary makes the cast throw.
            if (skinKey != null && Contains(skinKey))
            {
                this.MergedDictionaries.Add((ResourceDictionary)this[skinKey]);
            }
        }

        private void UnloadSkin(Office2010SkinColor skin)
        {
            var skinKey = GetSkinKey(skin);
            if (skinKey != null && Contains(skinKey))
            {
                this.MergedDictionaries.Remove((ResourceDictionary)this[skinKey]);
            }
        }

        /// <summary>
        /// Colors outside the three cases give a null key, which LoadSkin and UnloadSkin treat as
        /// no skin.
        /// </summary>
        private object GetSkinKey(Office2010SkinColor skinColor)
        {
            object skinDictionaryKey = null;
            switch (skinColor)
            {
                case Office2010SkinColor.Blue:
                    skinDictionaryKey = BlueSkinKey;
                    break;
                case Office2010SkinColor.Black:
                    skinDictionaryKey = BlackSkinKey;
                    break;
                case Office2010SkinColor.Silver:
                    skinDictionaryKey = SilverSkinKey;
                    break;
            }
            return skinDictionaryKey;
        }
    }
}
