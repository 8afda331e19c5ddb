public enum FellowState
{
    FS_MAIN = 0,
    FS_FREE = 1,
    FS_ADJUTANT = 2
}
