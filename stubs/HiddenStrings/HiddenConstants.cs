// Stand-in for the protection runtime's hidden constants that AppBootstrapper.GetSoftwareDefaultsValue
// reads: the trial-day values are not recovered here, so both stand in as 0 and the
// program starts with no trial days left. It decodes nothing.
namespace DMJHBPBOCLIPMNFDCIHCKLDLBMHPALMKDFPC
{
    public static class DNOJDOPFBGILIDHPKOJHJPBFJFBFLOEOKODD
    {
        public static int HAGCDMNMOJCGOALHJEEDLPIPCICMBOIBPFHK()
        {
            return 0;
        }

        public static int HMAICGEOJEFBHODOCJFBPMACKKEACGPNIJMH()
        {
            return 0;
        }
    }
}
