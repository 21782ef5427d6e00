/*
 * Pairs a detailed view with an optional count for display: ToString shows the view's display
 * name, followed by the count in parentheses only when one is set.
 */
using Common;

namespace Prirodor.Base.AnalysisBase {
    public sealed class DetailedViewInfo {
        private readonly DetailedView detailedView;
        private readonly int? count;

        public DetailedView DetailedView {
            get { return this.detailedView; }
        }

        public int? Count {
            get { return this.count; }
        }

        public DetailedViewInfo(DetailedView view, int? count) {
            this.detailedView = view;
            this.count = count;
        }

        public override string ToString() {
            string result = EnumHelper.GetDisplayName(this.DetailedView);
            if (!this.Count.HasValue) {
                return result;
            }
            // A count of 3 appends " (3)" to the display name.
            return string.Format("{0} ({1})", result, this.Count.Value);
        }
    }
}
