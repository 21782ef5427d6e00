using System.Linq;

namespace Prirodor.Libraries.LinksChecking
{
    public class LinksFixResult
    {
        private readonly ListedItemsError bad;
        private readonly ListedItemsError notFixed;

        public LinkCheck[] Bad { get { return bad.Items.ToArray(); } }
        public LinkCheck[] NotFixed { get { return notFixed.Items.ToArray(); } }
        public bool Errors => bad.Errors.Length > 0 || notFixed.Errors.Length > 0;
        
        internal LinksFixResult(ListedItemsError bad, ListedItemsError notFixed)
        {
            this.bad = bad;
            this.notFixed = notFixed;
        }
    }
}
