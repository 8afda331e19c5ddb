/// <summary>
/// Bundle prefixes and parameter names of the reward pop-ups. The parameter names are the fields
/// UIManager writes ("proto_items", "overlap") and UIFellowGetPage reads ("fellowID").
/// </summary>
public class UIConstCommon
{
    public const string BundleUITreasure = "ui/treasure:";
    public const string BundleUITask = "ui/task:";
    public const string ProtoItems = "proto_items";
    public const string Overlap = "overlap";
    public const string FellowID = "fellowID";
}
