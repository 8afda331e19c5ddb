/// <summary>
/// Values read under this name (UISelectiveBoxPage.cs, UISelectiveBoxQuickPage.cs), numbered in declaration order; the success code is 0, as the server answers 0 for success.
/// </summary>
public enum ServerConstants
{
    Success = 0,
}
