/// <summary>
/// Holds one dialogue line, copied by either GetData overload from a row of one of two dialogue
/// tables, together with the option and variable names that dialogue text and options can use.
/// DeaultOptValue gives the fallback number for a named option, and unknown names get 0. The
/// dialogue-table overload copies the row's Event string into extraOption. The corps overload takes
/// the role from CorpsID and leaves extraOption empty.
/// </summary>
[System.Serializable]
public class TalkData
{
    /// <summary>
    /// Option names. Names that also have a default number are matched in DeaultOptValue.
    /// </summary>
    public const string opt_name_shake = "shake";
    public const string opt_name_bubble_shake = "bubble_shake";
    public const string opt_name_pos = "pos";
    public const string opt_name_move_to = "move_to";
    public const string opt_name_auto_next = "auto_next";
    public const string opt_name_scale_to = "scale_to";
    public const string opt_name_move_speed = "move_speed";
    public const string opt_name_scale_speed = "scale_speed";
    public const string opt_name_clear_roles = "clear_roles";
    public const string opt_name_keep_bubble = "keep_bubble";
    public const string opt_name_shake_value = "shake_value";
    public const string opt_name_shake_cycle = "shake_cycle";
    public const string opt_name_shake_count = "shake_count";
    public const string opt_name_shake_decrease = "shake_decrease";
    public const string opt_name_bubble_shake_value = "bubble_shake_value";
    public const string opt_name_bubble_shake_cycle = "bubble_shake_cycle";
    public const string opt_name_bubble_shake_count = "bubble_shake_count";
    public const string opt_name_bubble_shake_decrease = "bubble_shake_decrease";
    public const string opt_name_bubble_side = "bubble_side";
    public const string opt_name_theater_bubble = "theater_bubble";
    public const string opt_name_side_bg = "side_bg";
    public const string opt_name_bg = "bg";
    public const string opt_name_effect = "effect";
    public const string opt_name_bg_alpha = "bg_alpha";
    public const string opt_name_music = "music";
    public const string opt_name_sound = "sound";
    public const string opt_name_post_music = "post_music";
    public const string opt_name_post_sound = "post_sound";
    public const string opt_name_bubble_expression = "bubble_expression";
    /// <summary>
    /// Variable name, collected in VarNames below.
    /// </summary>
    public const string var_name_nick_name = "nickname";

    public int dialogid;
    public int seqid;
    public int roleid;
    public int side;
    public int expression;
    public string title;
    public string content;
    /// <summary>
    /// Raw option text for this line; empty for lines built from corps rows.
    /// </summary>
    public string extraOption;

    public TalkData()
    {
    }

    static public string[] VarNames = { var_name_nick_name };

    /// <summary>
    /// Compares the name against each known option in turn and returns the first match's default. A
    /// shake option and its bubble twin share a value, so "shake_cycle" and "bubble_shake_cycle"
    /// both give 100. A name with no default, such as "pos", falls through to 0. A null name
    /// throws, because CompareTo is called on it.
    /// </summary>
    public static int DeaultOptValue(string name)
    {
        if( name.CompareTo(opt_name_shake_value) == 0 
            || name.CompareTo( opt_name_bubble_shake_value ) == 0 )
        {
            return 10;
        }
        else if (name.CompareTo(opt_name_shake_cycle) == 0
            || name.CompareTo(opt_name_bubble_shake_cycle) == 0)
        {
            return 100;
        }
        else if (name.CompareTo(opt_name_shake_count) == 0
            || name.CompareTo(opt_name_bubble_shake_count) == 0)
        {
            return 3;
        }
        else if (name.CompareTo(opt_name_move_speed) == 0)
        {
            return 300;
        }
        else if (name.CompareTo(opt_name_scale_speed) == 0)
        {
            return 30000;
        }
        else if (name.CompareTo(opt_name_bg_alpha) == 0)
        {
            return 10000;
        }

        return 0;
    }

    /// <summary>
    /// Overwrites every field, so one instance can be refilled for each line.
    /// </summary>
    public void GetData(int id, int seqid, DialogTable.stDialogItem item)
    {
        dialogid = id;
        this.seqid = seqid;

        roleid = item.RoleID;
        side = item.Side;
        expression = item.Expression;

        title = item.Title;
        content = item.Content;
        extraOption = item.Event;
    }

    public void GetData(int id, int seqid, CorpsDialogTable.stCorpsDialogItem item)
    {
        dialogid = id;
        this.seqid = seqid;

        // Corps rows have no RoleID, so the corps id is stored in roleid.
        roleid = item.CorpsID;
        side = item.Side;
        expression = item.Expression;

        title = item.Title;
        content = item.Content;
        // Set explicitly so text from an earlier fill does not carry over.
        extraOption = string.Empty;
    }
}
