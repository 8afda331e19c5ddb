 
    /// <summary>
    /// Plain row of a damage ranking. The guild dungeon's stage and global rank callbacks fill one
    /// per reply row, in the order rank, user ID, damage, nickname, level, icon ID and frame ID.
    /// Those rows are held in a single HarmRank list that either callback replaces.
    /// </summary>
    public class HarmRankItem
    {
        private int mRank;
        private long mUserID;
        private long mHarm;
        private string mNick;
        private int mLevel;
        private int mIconId;
        private int mFramId;

        public HarmRankItem()
        { }

        public int Rank
        {
            get { return mRank; }
            set { mRank = value; }
        }

        public long UserID
        {
            get { return mUserID; }
            set { mUserID = value; }
        }

        public long Harm
        {
            get { return mHarm; }
            set { mHarm = value; }
        }

        public string Nick
        {
            get { return mNick; }
            set { mNick = value; }
        }

        public int Level
        {
            get { return mLevel; }
            set { mLevel = value; }
        }

        public int IconId
        {
            get { return mIconId; }
            set { mIconId = value; }
        }

        public int FramId
        {
            get { return mFramId; }
            set { mFramId = value; }
        }
    }
