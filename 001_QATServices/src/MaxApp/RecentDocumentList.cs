namespace MaxApp
{
    /// <summary>
    /// The application menu's recent documents, newest first; a document opened again moves to the
    /// front, and the list never holds more than MaximumCount.
    /// </summary>
    internal class RecentDocumentList : System.Collections.ObjectModel.Collection<string>
    {
        private int mMaximumCount = 10;

        public int MaximumCount
        {
            get { return mMaximumCount; }
            set
            {
                mMaximumCount = System.Math.Max(0, value);
                while (Count > mMaximumCount)
                {
                    RemoveAt(Count - 1);
                }
            }
        }

        protected override void InsertItem(int index, string item)
        {
            Remove(item);
            base.InsertItem(0, item);
            MaximumCount = mMaximumCount;
        }
    }
}
