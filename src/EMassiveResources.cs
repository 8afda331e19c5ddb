public enum EMassiveResources
{
    ENT_RESOURCE_EXP = 0
}
