/*
 * Describes a browser by name, executable path and default flag, and builds a WPF image from the
 * icon of the executable named in IconPath.
 */
namespace Common {
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Controls;

    public class Browser {
        public string Name { get; set; }
        public string Path { get; set; }
        public string IconPath { get; set; }
        public bool IsDefault { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image GetIcon() {
            try {
                // The path is cut right after the last ".exe"; if it is absent, the index is -1 +
                // 4 = 3, keeping three characters.
                var icon = System.Drawing.Icon.ExtractAssociatedIcon(IconPath.Substring(0, IconPath.LastIndexOf(".exe", StringComparison.Ordinal) + ".exe".Length));
                return new Image {
                    Source = AppHelper.ToImageSource(icon)
                };
            } catch {
                // Any failure, including a null IconPath, yields no image.
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString() {
            return Name;
        }
    }
}
