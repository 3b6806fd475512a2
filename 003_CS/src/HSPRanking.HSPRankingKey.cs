public partial class HSPRanking 
{
    /// <summary>
    /// Pairs a factor with a reset period; QueryScores copies each key into parallel int arrays at
    /// the same index.
    /// </summary>
    public class HSPRankingKey
    {
        private int mFactor;
        private HSPRankingPeriod mPeriod;

        public HSPRankingKey()
        {
        }
        public int getFactor()
        { 
            return mFactor; 
        }
        public HSPRankingPeriod getPeriod()
        {
            return mPeriod;
        }
        /// <summary>
        /// Sets both fields; the bare constructor leaves factor 0 and period DAILY.
        /// </summary>
        public static HSPRankingKey getRankingKey(int factor, HSPRankingPeriod period)
        {
            HSPRankingKey key = new HSPRankingKey();
            key.mFactor = factor;
            key.mPeriod = period;
            return key;
        }
    }
}
