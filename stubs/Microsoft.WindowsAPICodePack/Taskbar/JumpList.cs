// Stand-in for the Windows API Code Pack (Microsoft.WindowsAPICodePack.Taskbar): the application's
// jump list, handed on to WPF's System.Windows.Shell.JumpList for the current application.
using System.Windows;

namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public class JumpList
    {
        private JumpList()
        {
        }

        public JumpListKnownCategoryType KnownCategoryToDisplay { get; set; }

        public static JumpList CreateJumpList()
        {
            return new JumpList();
        }

        public void Refresh()
        {
            var jumpList = new System.Windows.Shell.JumpList
            {
                ShowRecentCategory = KnownCategoryToDisplay == JumpListKnownCategoryType.Recent,
            };
            System.Windows.Shell.JumpList.SetJumpList(Application.Current, jumpList);
            jumpList.Apply();
        }
    }

    public enum JumpListKnownCategoryType
    {
        Recent
    }
}
