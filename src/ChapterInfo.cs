/*
 * Caches scene and dungeon configuration rows as structs, filling each cache lazily from
 * DataTableMgr the first time an id is read. Reading SceneInfo[id] or DungeonInfo[id] checks a
 * static dictionary. On a miss the getter calls ConfigSceneData or ConfigDungeonData, which build
 * the struct from the table and store it back through the setter; the getter then returns the
 * stored entry. Both dictionaries are static inside their struct types, so every instance of a
 * struct shares one cache, and no code here removes entries.
 */
using System.Collections.Generic;
// 存储章节配置数据,场景动态加载的信息，存储在模块中，用处界面显示所用到的数据
public static class ChapterInfo
{
    // API: 战斗场景关卡信息
    public static SceneInfoStructure SceneInfo = new SceneInfoStructure();
    // API: 战斗场景内boss波信息
    public static DungeonInfoStructure DungeonInfo = new DungeonInfoStructure();
    //*****************************CODE*******************************
    // 获取关卡配置信息
    public struct SceneInfoStructure
    {
        // 编号
        public int Id;
        // 类型：1：战斗关卡  2：切磋关卡
        public int Type;
        // 难度
        public int ScreenDiff;
        // 剧情内容（关卡名前面的章节名字也存在这个字段里面，需要从中切割出来，但是非非战斗关卡没有那个字段）
        public string Name;
        // 描述
        public string Description;
        // 背景音乐名
        public string MusicName;
        // 当前关卡最大星级（时间不够就做成3颗，复杂点就做成5颗）
        public int StarMax;
        // 推荐战力
        public int LowLevel;
        // （预留字段）前置关卡编号
        public int PreScreenId;
        public string AssetPath;
        public string Path;
        // （预留字段）主线副本数量
        public int MainDungeonNum;
        //******************* InsideCode ******************
        private static Dictionary<int, SceneInfoStructure> _sceneInfo;
        // 读取配置文件
        public SceneInfoStructure this[int index]
        {
            get
            {
                // The cache is created on first use by either the getter or the setter, so neither
                // depends on the other being called first.
                if (null == _sceneInfo)
                {
                    _sceneInfo = new Dictionary<int, SceneInfoStructure>();
                }
                if (_sceneInfo.ContainsKey(index))  // 如果该场景配置已经被初始化一次，则直接返回
                    return _sceneInfo[index];
                // ConfigSceneData always stores an entry for this id, even a default struct with
                // Id 0 and null strings when the table has no row. The lookup on the next line
                // therefore finds the key, and a missing row is cached as zeros rather than
                // retried.
                ChapterInfo.ConfigSceneData(index); // 如果没有初始化过，则需调用下面的方法来初始化
                return _sceneInfo[index];
            }
            set
            {
                if(null == _sceneInfo)
                {
                    _sceneInfo = new Dictionary<int, SceneInfoStructure>();
                }
                // Dictionary.Add throws ArgumentException if the id is already present. The getter
                // only reaches the config path, and so this setter, for ids not yet cached.
                _sceneInfo.Add(index, value);
            }
        }
    }
    // 关卡刷怪信息
    public struct DungeonInfoStructure
    {
        // 编号
        public int Id;
        // 场景编号
        public int ScreenId;
        // 名字
        public string Name;
        // 副本类型
        public int Type;
        // 描述
        public string Describe;
        // 副本已被挑战的次数
        public int Wave;
        // （预留字段）暂时无效，逻辑中用的是每个section的回合数
        public int Turn;
        // 本副本最大扫荡数
        public int RushMax;
        // 副本盒子参数
        public int MonsterBox;
        // 副本消耗体力
        public int Energy;
        // 副本奖励经验（组队模式）
        public int Exp;
        // 副本奖励金币
        public int Gold;
        public float PosX, PosY;
        public string Path;
        //******************* InsideCode ******************
        private static Dictionary<int, DungeonInfoStructure> _dungeonInfo;
        public DungeonInfoStructure this[int index]
        {
            get
            {
                if (null == _dungeonInfo)
                {
                    _dungeonInfo = new Dictionary<int, DungeonInfoStructure>();
                }
                if (_dungeonInfo.ContainsKey(index))
                    return _dungeonInfo[index];
                // Same miss path as the scene cache: ConfigDungeonData stores an entry even when
                // the row is absent, leaving zeroed numbers and null strings.
                ChapterInfo.ConfigDungeonData(index);
                return _dungeonInfo[index];
            }
            set
            {
                if (null == _dungeonInfo)
                {
                    _dungeonInfo = new Dictionary<int, DungeonInfoStructure>();
                }
                _dungeonInfo.Add(index, value);
            }
        }
    }

    // 构造一个场景关卡信息的结构体
    private static void ConfigSceneData(int sceneID)
    {
        // 把从表中读取到的数据解析，构造成结构体初始化
        SceneInfoStructure info = new SceneInfoStructure();
        // 根据sceneID来配置场景相关的东西（取表数据的时候用到）
        SceneSettingTable table = DataTableMgr.Instance.GetSceneSettingTable(sceneID);
        if (table != null)
        {
            info.Id = sceneID;          // 场景编号
            info.Type = table.type;
            info.ScreenDiff = table.SceneDiff;
            info.Name = table.Name;
            info.Description = table.Description;
            info.MusicName = table.BGMusic;
            info.LowLevel = table.LowLevel;
            info.PreScreenId = table.PreposeSceneID;
            info.StarMax = table.StarNum;
            info.AssetPath = table.AssetPath;   // 场景prefab的路径
            info.Path = table.Path;
        }
        // Storing through the indexer setter puts the entry in the shared static dictionary that
        // the getter reads right after this method returns.
        SceneInfo[sceneID] = info;
    }
    // 从表中读出Dungeon数据，写入自己的数据结构DungeonInfo
    private static void ConfigDungeonData(int dungeonID)
    {
        // 把从表中读取到的数据解析，构造成结构体初始化
        int sceneID = int.Parse(dungeonID.ToString().Substring(0, 5));  // 获取场景编号
        DungeonInfoStructure info = new DungeonInfoStructure();
        // 根据dungeonID来配置Dungeon相关的东西（取表数据的时候用到）
        SceneTable tbl = DataTableMgr.Instance.GetSceneTable(sceneID);
        stSceneItem table;
        //本section数据从表中读到
        if (tbl != null && tbl.Items.TryGetValue(dungeonID, out table))
        {
            info.Id = dungeonID;        // 副本编号
            info.ScreenId = dungeonID;  // 场景编号
            info.Name = table.Name;     // 副本名称
            info.Type = table.Type;
            info.Describe = table.Description;
            info.Turn = table.Turn;
            info.RushMax = table.RushMax;   // 副本最大扫荡数
            info.MonsterBox = table.MonsterBox; // 副本盒子参数
            info.Energy = table.Energy; // 副本消耗体力
            info.Exp = table.TeamExp;   // 副本奖励经验
            info.Gold = table.Money;    // 副本奖励金币
            info.PosX = table.PosX;
            info.PosY = table.PosY;
            info.Path = table.Path;
        }
        DungeonInfo[dungeonID] = info;
    }
}
