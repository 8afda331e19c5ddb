/*
 * Keeps the table manager's data, keyed by table name and then by integer id, plus its list of
 * table names, behind a singleton that is created on first use.
 */
using System.Collections.Generic;

/// <summary>
/// 配置表管理组件
/// </summary>
public partial class DataTableMgr
{
    protected DataTableMgr()
    {
        Register();
    }

    /// <summary>
    /// Field initializers run before the constructor body, so these collections already exist when
    /// Register runs.
    /// </summary>
    Dictionary<string, Dictionary<int, TableBase>> mTableData = new Dictionary<string, Dictionary<int, TableBase>>();
    HashSet<string> mCommonTableList = new HashSet<string>();                           // 可选加载的表列表

    List<string> mTableNameList = new List<string>();
    public List<string> TableNameList
    {
        get { return mTableNameList; }
    }

    /// <summary>
    /// Counts table names, not rows.
    /// </summary>
    public int TableCount{ get{ return mTableData == null ? 0 : mTableData.Count; } }

    public static DataTableMgr Instance
    {
        get
        {
            if (m_Instance == null) { m_Instance = new DataTableMgr(); }
            return m_Instance;
        }
    }
}
