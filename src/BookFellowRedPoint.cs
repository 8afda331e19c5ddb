/*
 * Computes a red-point badge state for a fellow illustration book. CheckRedPointStatus first
 * resets mResStateRef to 0. It then asks the book data for the chapter IDs that belong to
 * mRedHostID. It sets the state to 1 on the first chapter the player has no illustration for yet,
 * but whose listed fellows are all in the fellow inventory.
 */
using System.Collections.Generic;

/// <summary>
/// 图鉴-伙伴图鉴红点
/// </summary>
public class BookFellowRedPoint : BaseRedPoint
{
    public BookFellowRedPoint(int id)
        : base(id) { }

    public static BookFellowRedPoint Creator()
    {
        BookFellowRedPoint redPoint = new BookFellowRedPoint(ERedPointIDs.ERD_BOOK_FELLOW);
        return redPoint;
    }

    public override void Initialize()
    {
        base.Initialize();
        // No child red-point IDs are listed, so this point's state comes only from its own check.
        mChildID = new int[] {

        };
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();
    }

    public override void InitRedPointStatus()
    {
        base.InitRedPointStatus();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();
        // The reset comes before the early returns, so a zero host ID or a null chapter list
        // leaves the state at 0.
        mResStateRef = 0;

        if (mRedHostID == ERedPointIDs.ERD_ZERO)
            return;

        LocalPlayerInfoData activePlayInfo = GameMgr.Instance.LocalPlayerInfo;
        BookData bookData = activePlayInfo.Book;
        List<int> chapters = bookData.GetHeroicIdList(mRedHostID);

        if (chapters == null)
            return;

        for (int i = 0; i < chapters.Count; i++)
        {
            int chapterID = chapters[i];
            if (activePlayInfo.HasIlluStrations(chapterID))
                continue;

            List<int> illusList = bookData.GetHeroicIllustrationsFellowList(chapterID);
            bool isAllPicsUnlocked = true;
            // An empty fellow list leaves isAllPicsUnlocked true, so that chapter counts as ready.
            for (int j = 0; j < illusList.Count; j++)
            {
                if (!activePlayInfo.FellowInventory.ContainsID(illusList[j]))
                {
                    isAllPicsUnlocked = false;
                    break;
                }
            }

            if(isAllPicsUnlocked)
            {
                ++mResStateRef;
                // Breaking after the first match keeps mResStateRef at either 0 or 1.
                break;
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
