using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace itpak.Solronix
{
    /// <summary>
    /// k-means clustering of measured values, used by the batch import to split the readings of
    /// one column into the groups of the simple mode (FormGuidanceHelper.AutoSortExcelMesureData).
    /// </summary>
    public class KMeans
    {
        /// <summary>
        /// The clusters of the best run, ordered by their mean (smallest first). Each cluster holds
        /// its points in the order of the input; empty clusters are left out.
        /// </summary>
        public List<List<double[]>> resultList = new List<List<double[]>>();

        private readonly int m_k;
        private readonly double[][] m_data;
        private readonly int m_maxIter;

        // Fixed seed, so the same readings always give the same grouping.
        private const int RANDOM_SEED = 0;

        private int[] m_clustering;
        private double[][] m_means;
        private double m_wcss;

        /// <summary>
        /// </summary>
        /// <param name="k">クラスタ数</param>
        /// <param name="data">データ (one point per element)</param>
        /// <param name="maxIter">1回のクラスタリングの最大反復回数</param>
        public KMeans(int k, double[][] data, int maxIter)
        {
            m_k = k;
            m_data = data;
            m_maxIter = maxIter;
        }

        /// <summary>
        /// Runs the clustering trials times from different starting means and keeps the run with
        /// the smallest within-cluster sum of squares, then fills resultList.
        /// </summary>
        /// <param name="trials">試行回数</param>
        public void Cluster(int trials)
        {
            resultList = new List<List<double[]>>();
            int n = m_data.Length;
            if (n == 0 || m_k <= 0)
            {
                return;
            }

            // More groups than points cannot be filled; each point then forms its own cluster.
            int k = Math.Min(m_k, n);
            var rnd = new Random(RANDOM_SEED);

            m_wcss = double.MaxValue;
            for (int trial = 0; trial < Math.Max(1, trials); trial++)
            {
                double[][] means = InitMeans(k, rnd);
                int[] clustering = new int[n];
                for (int i = 0; i < n; i++)
                {
                    clustering[i] = -1;
                }

                // Assign, then move the means and reassign until nothing changes.
                UpdateClustering(means, clustering);
                for (int iter = 0; iter < m_maxIter; iter++)
                {
                    UpdateMeans(means, clustering);
                    if (!UpdateClustering(means, clustering))
                    {
                        break;
                    }
                }

                double wcss = Wcss(means, clustering);
                if (wcss < m_wcss)
                {
                    m_wcss = wcss;
                    m_means = means;
                    m_clustering = clustering;
                }
            }

            // 平均値の小さい順にクラスタを並べる
            int[] order = Enumerable.Range(0, k).OrderBy(c => m_means[c][0]).ToArray();
            foreach (int c in order)
            {
                var cluster = new List<double[]>();
                for (int i = 0; i < n; i++)
                {
                    if (m_clustering[i] == c)
                    {
                        cluster.Add(m_data[i]);
                    }
                }
                if (cluster.Count > 0)
                {
                    resultList.Add(cluster);
                }
            }
        }

        /// <summary>
        /// Writes the means and the size of each cluster of resultList to the debug log.
        /// </summary>
        public void DebugPrint()
        {
            const string fnc = "KMeans.DebugPrint";
            var sb = new StringBuilder();
            sb.Append(string.Format("k = {0}, points = {1}, wcss = {2}", m_k, m_data.Length, m_wcss));
            for (int c = 0; c < resultList.Count; c++)
            {
                double[] mean = MeanOf(resultList[c]);
                sb.Append(string.Format(" [{0}] mean = {1} count = {2}", c, string.Join(",", mean), resultList[c].Count));
            }
            ComLogger.Log.Debug(fnc, sb.ToString());
        }

        /// <summary>
        /// k-means++ seeding: the first mean is a random point, each further mean a point drawn
        /// with a probability proportional to its squared distance from the nearest chosen mean.
        /// </summary>
        private double[][] InitMeans(int k, Random rnd)
        {
            int n = m_data.Length;
            var means = new double[k][];
            means[0] = (double[])m_data[rnd.Next(n)].Clone();

            var dist = new double[n];
            for (int c = 1; c < k; c++)
            {
                double sum = 0.0;
                for (int i = 0; i < n; i++)
                {
                    double best = double.MaxValue;
                    for (int j = 0; j < c; j++)
                    {
                        best = Math.Min(best, Distance2(m_data[i], means[j]));
                    }
                    dist[i] = best;
                    sum += best;
                }

                int pick;
                if (sum <= 0.0)
                {
                    // All points equal the chosen means; any point will do.
                    pick = rnd.Next(n);
                }
                else
                {
                    double r = rnd.NextDouble() * sum;
                    pick = n - 1;
                    for (int i = 0; i < n; i++)
                    {
                        r -= dist[i];
                        if (r <= 0.0)
                        {
                            pick = i;
                            break;
                        }
                    }
                }
                means[c] = (double[])m_data[pick].Clone();
            }
            return means;
        }

        /// <summary>
        /// Assigns every point to its nearest mean. Returns false when no assignment changed.
        /// </summary>
        private bool UpdateClustering(double[][] means, int[] clustering)
        {
            bool changed = false;
            for (int i = 0; i < m_data.Length; i++)
            {
                int bestCluster = 0;
                double best = double.MaxValue;
                for (int c = 0; c < means.Length; c++)
                {
                    double d = Distance2(m_data[i], means[c]);
                    if (d < best)
                    {
                        best = d;
                        bestCluster = c;
                    }
                }
                if (clustering[i] != bestCluster)
                {
                    clustering[i] = bestCluster;
                    changed = true;
                }
            }
            return changed;
        }

        /// <summary>
        /// Moves every mean to the average of its points; a mean without points stays where it is.
        /// </summary>
        private void UpdateMeans(double[][] means, int[] clustering)
        {
            for (int c = 0; c < means.Length; c++)
            {
                var members = new List<double[]>();
                for (int i = 0; i < m_data.Length; i++)
                {
                    if (clustering[i] == c)
                    {
                        members.Add(m_data[i]);
                    }
                }
                if (members.Count > 0)
                {
                    means[c] = MeanOf(members);
                }
            }
        }

        private double Wcss(double[][] means, int[] clustering)
        {
            double sum = 0.0;
            for (int i = 0; i < m_data.Length; i++)
            {
                sum += Distance2(m_data[i], means[clustering[i]]);
            }
            return sum;
        }

        private static double[] MeanOf(List<double[]> points)
        {
            var mean = new double[points[0].Length];
            foreach (double[] p in points)
            {
                for (int d = 0; d < mean.Length; d++)
                {
                    mean[d] += p[d];
                }
            }
            for (int d = 0; d < mean.Length; d++)
            {
                mean[d] /= points.Count;
            }
            return mean;
        }

        private static double Distance2(double[] a, double[] b)
        {
            double sum = 0.0;
            for (int d = 0; d < a.Length; d++)
            {
                double diff = a[d] - b[d];
                sum += diff * diff;
            }
            return sum;
        }
    }
}
