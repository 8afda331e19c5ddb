public enum DIALOGBUTTONTYPE
{
    YES = 0
}
