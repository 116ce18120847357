/*
 * Pairs a cluster type with a chart SeriesPoint; both public fields can be reassigned after
 * construction.
 */
using DevExpress.XtraCharts;

namespace DriveCheck.GUI {
    class ClusterRange {
        public ClusterType clType;
        public SeriesPoint range;

        public ClusterRange(ClusterType clType, SeriesPoint range) {
            this.clType = clType;
            this.range = range;
        }
    }
}
