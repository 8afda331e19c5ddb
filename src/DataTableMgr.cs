/*
 * Partial class piece holding a static reference of its own type.
 */
using UnityEngine;

public partial class DataTableMgr
{
    /// <summary>
    /// One class-wide slot, null until assigned.
    /// </summary>
    private static DataTableMgr m_Instance;
}
