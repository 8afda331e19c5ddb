public class ConstantData
{
    public enum mMessageButtonCode
    {
        BUTTON_YES = 0
    }
}
