/// <summary>
/// Ids read under this name (HeroPlayerActor.cs). ID_BOOK_STORE is the book's function (144), whose attributes
/// BookAdd holds, as LocalPlayerInfoData.UnlockBook checks it.
/// </summary>
public class FunctionMgr
{
    public const int ID_BOOK_STORE = FunctionID.Book;
}
