/*
 * Draws a volume's cluster map as a grid of range bars in the chart and keeps it updated as
 * cluster states change. buildMap splits the volume into ranges that each hold a fixed share of
 * its clusters, lays them out in a fixed number of rows, and marks each cell free or used from the
 * volume's free extents. AddProgress rebuilds the same grid, showing cells up to the progress
 * point as contiguous. changeCluster and changeClusterSeriesPoint only record new states in a
 * locked cache keyed by map index; startTimer arms a timer whose tick switches itself off and
 * calls writeCache to move those points between series. buildMap must run before the other calls,
 * since it sets the cluster total and the free list they all read.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraCharts;

using DriveCheck.Helper;

#endregion


namespace DriveCheck.GUI {
    /// <summary>
    /// ClusterControl, ugly code... appologies.
    /// </summary>
    public partial class ClusterControl : UserControl {
        
        private const double clustersPerRangePercentage = 0.0018; // must be a double
        /// <summary>
        /// Number of grid rows; each row is one chart argument, "0" to "27", on the rotated
        /// diagram.
        /// </summary>
        private const int Rows = 28; // must be an int

        private long totalClusters;
        /// <summary>
        /// Truncated to whole clusters: 1,000,000 clusters give 1800 per range, while anything
        /// below 556 clusters gives 0, which the divisions below catch as DivideByZeroException.
        /// </summary>
        private long ClustersPerRangeAbsolute {
            get {
                return (long)(totalClusters * clustersPerRangePercentage);
            }
        }
        private long ClustersPerRow {
            get {   // Get the clusters per row, using getter so it is dynamically re-calculated
                return totalClusters / Rows;
            }
        }
        /// <summary>
        /// Ranges per row, e.g. 35,714 / 1800 = 19 for 1,000,000 clusters, so the grid holds 28 ×
        /// 19 = 532 cells and ranges past that are not drawn. When a range rounds to zero clusters,
        /// the clusters-per-row count is returned instead.
        /// </summary>
        private int RangesPerRow {
            get {
                if(ClustersPerRangeAbsolute == 0)
                    return (int)ClustersPerRow;
                return (int)(ClustersPerRow / ClustersPerRangeAbsolute); // again, should never divide by zero
            }
        }
        /// <summary>
        /// Whole ranges in the volume, 555 in the example above, so more than the drawn cell count.
        /// </summary>
        private int TotalRanges {
            get {
                return (int)(totalClusters / ClustersPerRangeAbsolute);
            }
        }

        /// <summary>
        /// Free extents from the last buildMap call; AddProgress re-reads them on every rebuild.
        /// </summary>
        private System.Collections.Generic.List<Win32Helper.VolumeFreeClusters> volumeFreeClusters;

        /// <summary>
        /// Maps a map index (row × RangesPerRow + column) to the ClusterRange holding that cell's
        /// state and its chart point. Cache entries share the same SeriesPoint object, which is how
        /// writeCache finds the point in the series.
        /// </summary>
        private Hashtable mainMapRanges = new Hashtable();
        // Cached changes
        private Hashtable cachedRanges = new Hashtable();

        private Series freeSeries;
        private Series usedSeries;
        private Series fragmentedSeries;
        private Series unmovableSeries;
        private Series contiguosSeries;
        /// <summary>
        /// Highest map index drawn as contiguous by AddProgress; a later call rebuilds only for a
        /// larger index, and buildMap resets it to 0.
        /// </summary>
        public int currentProgressClusterKey;

        /// <summary>
        /// Guards cachedRanges; writeCache also updates the chart while holding it, so a flush and
        /// a change don't interleave.
        /// </summary>
        private readonly object syncLock = new object();
        
        public ClusterControl () {
            InitializeComponent();

            // Indexes follow the designer's series order (Free, Used, Fragmented, Unmovable,
            // Contiguos); reordering the series there would swap these.
            freeSeries = chartControl1.Series[0];
            usedSeries = chartControl1.Series[1];
            fragmentedSeries = chartControl1.Series[2];
            unmovableSeries = chartControl1.Series[3];
            contiguosSeries = chartControl1.Series[4];

            currentProgressClusterKey = 0;
        }

        #region Changing the state of the cluster

        /// <summary>
        /// Change the state of several top level clusters (SeriesPoint)
        /// </summary>
        /// <param name="keys"></param>
        public void changeClusterSeriesPoint (List<int> keys, ClusterType clType) {
            // Each key must be present in mainMapRanges, because its entry is dereferenced without
            // a null check. Unlike changeCluster, the stored map entry keeps its type; only the
            // cache gets the new type, and a repeated key just overwrites the cached type.
            foreach(int key in keys) {
                lock(syncLock) {
                    ClusterRange oldRange = (ClusterRange)mainMapRanges[key];

                    ClusterRange newRange = new ClusterRange(clType, oldRange.range);                    
                    if(!cachedRanges.ContainsKey(key))
                        cachedRanges.Add(key, newRange);
                    else if(((ClusterRange)cachedRanges[key]).clType != clType)
                        ((ClusterRange)cachedRanges[key]).clType = clType;
                }
            }
        }

        /// <summary>
        /// Change the state of one FileCluster
        /// </summary>
        /// <param name="clType"></param>
        /// <param name="clId"></param>
        public void changeCluster (Win32Helper.FileClusters cluster, ClusterType clType) {
            // Only the range holding each extent's first cluster is changed, not every range the
            // extent spans; e.g. with 1800 clusters per range, an extent whose LowWORD is 5000
            // updates key 2.
            foreach(Win32Helper.Extent extent in cluster.Extents) {
                int cldKey;
                try {
                    cldKey = (int)(extent.LCN.LowWORD / ClustersPerRangeAbsolute);
                } catch(DivideByZeroException) { // should never hit this
                    break;
                }
                ClusterRange oldRange = (ClusterRange)mainMapRanges[cldKey];
                
                //Don't do anything if we are just setting the same state, or if the extent lies
                //past the drawn map (its last ranges are cut off).
                if(oldRange == null || oldRange.clType == clType)
                    continue;

                lock(syncLock) {
                    // When the key is already cached, only the cached type changes, so the map
                    // entry keeps the type it had when first cached, and the same-state check
                    // above compares against that type.
                    if(cachedRanges.ContainsKey(cldKey)) {
                        if(((ClusterRange)cachedRanges[cldKey]).clType != clType)
                            ((ClusterRange)cachedRanges[cldKey]).clType = clType;
                    } else {
                        // On the first change for a key, the map entry is updated too, so a repeat
                        // of the same state is skipped above. The cache gets a new ClusterRange
                        // that shares the same SeriesPoint.
                        oldRange.clType = clType;
                        cachedRanges.Add(cldKey, new ClusterRange(clType, oldRange.range));
                    }
                }
            }
        }

        /// <summary>
        /// Writes *all* changes that are in the cache to the ChartControl.
        /// </summary>
        public void writeCache () {
            lock(syncLock) {
                // Snapshot, then clear, so each pending change is written once; the lock keeps new
                // changes from landing between the copy and the clear.
                DictionaryEntry[] clDictEntries = new DictionaryEntry[cachedRanges.Count];
                cachedRanges.CopyTo(clDictEntries, 0);
                cachedRanges.Clear();

                List<SeriesPoint> free = new List<SeriesPoint>();
                List<SeriesPoint> used = new List<SeriesPoint>();
                List<SeriesPoint> unmov = new List<SeriesPoint>();
                List<SeriesPoint> frag = new List<SeriesPoint>();
                List<SeriesPoint> cont = new List<SeriesPoint>();
                foreach(DictionaryEntry entry in clDictEntries) {
                    ClusterRange clRange = (ClusterRange)entry.Value;

                    // The cache doesn't record which series currently holds the point, so it is
                    // removed from all five before being re-added to the one matching its new
                    // type.
                    RemoveFromSeries(clRange.range);

                    // Points are grouped per type so each series gets a single AddRange call; an
                    // entry whose type matches none of these cases ends up in no series.
                    switch(clRange.clType) {
                        case ClusterType.free:
                            free.Add(clRange.range);
                            break;
                        case ClusterType.used:
                            used.Add(clRange.range);
                            break;
                        case ClusterType.fragmented:
                            frag.Add(clRange.range);
                            break;
                        case ClusterType.unmovable:
                            unmov.Add(clRange.range);
                            break;
                        case ClusterType.contiguos:
                            cont.Add(clRange.range);
                            break;
                    }
                }

                writeCacheRange(free, ClusterType.free);
                writeCacheRange(used, ClusterType.used);
                writeCacheRange(unmov, ClusterType.unmovable);
                writeCacheRange(frag, ClusterType.fragmented);
                writeCacheRange(cont, ClusterType.contiguos);
            }
        }

        private void writeCacheRange(List<SeriesPoint> range, ClusterType clType) {
            // Empty groups are skipped, so series without changes are not touched.
            if(range.Count <= 0)
                return;

            switch(clType) {
                case ClusterType.free:
                    freeSeries.Points.AddRange(range.ToArray());
                    break;
                case ClusterType.used:
                    usedSeries.Points.AddRange(range.ToArray());
                    break;
                case ClusterType.fragmented:
                    fragmentedSeries.Points.AddRange(range.ToArray());
                    break;
                case ClusterType.unmovable:
                    unmovableSeries.Points.AddRange(range.ToArray());
                    break;

                case ClusterType.contiguos:
                    contiguosSeries.Points.AddRange(range.ToArray());
                    break;
            }
        }

        /// <summary>
        /// Will remove SeriesPoint found in any ClusterType
        /// </summary>
        /// <param name="removeSP"></param>
        private void RemoveFromSeries(SeriesPoint removeSP) {
            freeSeries.Points.Remove(removeSP);
            usedSeries.Points.Remove(removeSP);
            fragmentedSeries.Points.Remove(removeSP);
            contiguosSeries.Points.Remove(removeSP);
            unmovableSeries.Points.Remove(removeSP);
        }

        #endregion

        /// <summary>
        /// Empties all five series and the map; cachedRanges is left as is, so entries cached
        /// before a rebuild still point at the removed points.
        /// </summary>
        private void cleanup () {
            freeSeries.Points.Clear();
            usedSeries.Points.Clear();
            fragmentedSeries.Points.Clear();
            contiguosSeries.Points.Clear();
            unmovableSeries.Points.Clear();

            mainMapRanges.Clear();
        }

        // This is inefficent code... changes made recently may further hamper efficency. Cause all free clusters to cause a break
        public void AddProgress (int progressAsPercent) {
            if(progressAsPercent <= 0 && progressAsPercent >= 100)
                return;
            // Progress index into the current map: with 532 cells, 50% gives 266 and 51% gives
            // 271.
            int key = mainMapRanges.Count * progressAsPercent / 100;

            try {
                // The integer and double quotients differ only when the index is not a multiple of
                // RangesPerRow, so a rebuild happens only when neither key nor key + 1 is a
                // multiple of it (key equal to the count always passes the first test) and key is
                // past the last drawn progress. With 19 per row, 266 = 14 × 19 returns and 271
                // rebuilds; a zero RangesPerRow throws in the integer division and is caught
                // below.
                if( ((key / RangesPerRow) != ((double)key / (double)RangesPerRow) || key == mainMapRanges.Count)
                && (((key + 1) / RangesPerRow) != ((double)(key + 1) / (double)RangesPerRow)) 
                && key > currentProgressClusterKey) { // key cannot be equal to the currentProgressCluster
                    currentProgressClusterKey = key;
                } else {
                    return;
                }
            } catch(DivideByZeroException) {
                return;
            }
                        
            // The whole map is rebuilt from the stored free extents, so states recorded through
            // changeCluster since the last build are not carried into the new map entries.
            mainMapRanges.Clear();
            cleanup();
            long clusterKey;
            List<int> freeRanges = new List<int>();

            // volumeFreeClusters is set by buildMap, which must have run first.
            foreach(Win32Helper.VolumeFreeClusters range in volumeFreeClusters) {
                long length = range.ClusterCount;
                long start = range.startLCN.LowWORD;

                // Same boundary walk as in buildMap: only ranges lying wholly inside a free extent
                // are marked free.
                while(length >= ClustersPerRangeAbsolute) {
                    int rangeKey;
                    try {
                        rangeKey = (int)(start / ClustersPerRangeAbsolute);// This may fail
                    } catch(DivideByZeroException) {
                        return; // Exit if ClusterPerRange is zero... cannot continue safely
                    }
                    clusterKey = rangeKey * ClustersPerRangeAbsolute;
                    long nextKeyStart = clusterKey + ClustersPerRangeAbsolute;

                    // if start is in the middle of the range
                    if(clusterKey != start) {
                        length += start - nextKeyStart;
                        start = (int)nextKeyStart;
                    } else {
                        freeRanges.Add(rangeKey);
                        length -= ClustersPerRangeAbsolute;
                        start = nextKeyStart;
                    }
                }
            }

            List<SeriesPoint> freePoints = new List<SeriesPoint>();
            List<SeriesPoint> usedPoints = new List<SeriesPoint>();
            List<SeriesPoint> contPoints = new List<SeriesPoint>();

            clusterKey = 0;
            int mapKey = 0;
            for(int i = 0; i < Rows; i++) {
                for(int j = 0; j < RangesPerRow; j++) {

                    // Each point is a bar on row i from clusterKey to the end of its range;
                    // clusterKey restarts at 0 for every row, so columns line up across rows.
                    SeriesPoint p = new SeriesPoint(i.ToString(), new object[] { clusterKey, clusterKey + ClustersPerRangeAbsolute } );

                    // Free cells stay free; the other cells after key show as used, and those up
                    // to and including key show as contiguous.
                    if(freeRanges.Contains(mapKey)) {
                        freePoints.Add(p);
                        ClusterRange cr = new ClusterRange(ClusterType.free, p);
                        mainMapRanges.Add(mapKey, cr);
                    } else if(mapKey > key) { 
                        usedPoints.Add(p);
                        ClusterRange cr = new ClusterRange(ClusterType.used, p);
                        mainMapRanges.Add(mapKey, cr);                        
                    } else {
                        contPoints.Add(p);
                        ClusterRange cr = new ClusterRange(ClusterType.contiguos, p);
                        mainMapRanges.Add(mapKey, cr);                        
                    }
                 
                    clusterKey += ClustersPerRangeAbsolute;
                    mapKey++;
                }
                
                clusterKey = 0;
            }


            freeSeries.Points.AddRange(freePoints.ToArray());
            usedSeries.Points.AddRange(usedPoints.ToArray());
            contiguosSeries.Points.AddRange(contPoints.ToArray());
        }

        /// <summary>
        /// Must run before any other update call: it sets totalClusters, which every derived size
        /// reads, and stores the free extents that AddProgress reuses. A null list is treated as
        /// empty, so every cell is drawn used.
        /// </summary>
        public void buildMap(long totalClusters, List<Win32Helper.VolumeFreeClusters> volumeFreeClusters) {
            mainMapRanges.Clear();
            currentProgressClusterKey = 0;
            if(volumeFreeClusters == null)
                volumeFreeClusters = new List<Win32Helper.VolumeFreeClusters>();

            cleanup();
            this.totalClusters = totalClusters;
            this.volumeFreeClusters = volumeFreeClusters;
            long clusterKey;
            ArrayList freeRanges = new ArrayList(); 

            foreach(Win32Helper.VolumeFreeClusters range in volumeFreeClusters) {
                long length = range.ClusterCount;
                long start = range.startLCN.LowWORD;

                // Moves start up to the next range boundary, then marks whole ranges free while at
                // least one range's worth remains. E.g. with 1800 per range, an extent at 1000 of
                // length 5000 moves to 1800 with 4200 left, marks ranges 1 and 2, and stops with
                // 600 left, so partial ranges at either end stay used.
                while(length >= ClustersPerRangeAbsolute) {
                    int rangeKey;
                    try {
                        rangeKey = (int)(start / ClustersPerRangeAbsolute);
                    } catch(DivideByZeroException) {
                        // The series were already cleared, so with a zero range size the chart
                        // stays empty.
                        return;
                    }
                    clusterKey = rangeKey * ClustersPerRangeAbsolute;
                    long nextKeyStart = clusterKey + ClustersPerRangeAbsolute;

                    // if start is in the middle of the range
                    if(clusterKey != start) {
                        length += start - nextKeyStart;
                        start = (int)nextKeyStart;
                    } else {
                        freeRanges.Add(rangeKey);
                        length -= ClustersPerRangeAbsolute;
                        start = nextKeyStart;                        
                    }
                }
            }

            List<SeriesPoint> freePoints = new List<SeriesPoint>();
            List<SeriesPoint> usedPoints = new List<SeriesPoint>();

            clusterKey = 0;
            int key = 0;
            // Map keys run row by row, so key = i × RangesPerRow + j lines up with the free
            // rangeKey values computed above; ranges past 28 × RangesPerRow get no cell.
            for(int i = 0; i < Rows; i++) {
                for(int j = 0; j < RangesPerRow; j++) {

                    SeriesPoint p = new SeriesPoint(i.ToString(), new object[] { clusterKey, clusterKey + ClustersPerRangeAbsolute });

                    if(freeRanges.Contains(key)) {
                        freePoints.Add(p);
                        ClusterRange cr = new ClusterRange(ClusterType.free, p);
                        mainMapRanges.Add(key, cr);
                    } else { 
                        usedPoints.Add(p);
                        ClusterRange cr = new ClusterRange(ClusterType.used, p);
                        mainMapRanges.Add(key, cr);                        
                    }

                    clusterKey += ClustersPerRangeAbsolute;
                    key++;
                }

                clusterKey = 0;
            }

            // The points are added only after the whole grid is built, with one AddRange per
            // series.
            freeSeries.Points.AddRange(freePoints.ToArray());
            usedSeries.Points.AddRange(usedPoints.ToArray());
        }

        private void timUpdate_Tick(object sender, EventArgs e) {
            // Disabled first, so each startTimer call produces a single flush after the 200 ms
            // interval; later changes need another startTimer call.
            timUpdate.Enabled = false;
            writeCache();            
        }

        /// <summary>
        /// Call after queuing changes; this Windows Forms timer ticks on the UI thread, so
        /// writeCache updates the chart there.
        /// </summary>
        public void startTimer() {
            timUpdate.Enabled = true;
        }

        private void ClusterControl_Load(object sender, EventArgs e) {

        }

        /// <summary>
        /// Takes the background colour from the Colors helper.
        /// </summary>
        public void setSkin() {
            BackColor = Colors.GetBackColor();
        }
    } // end class
} // end namespace
