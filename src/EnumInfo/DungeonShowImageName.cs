/*
 * Sprite names for dungeon nodes in the atlas_dungeonchoose package; each selected variant is its
 * base name plus Selected_suffix.
 */
namespace EnumInfo
{
	public class DungeonShowImageName
	{
		public const string Dungeon_normal = "Dungeon_normal";
		/// <summary>
		/// Values do not always match the constant names, e.g. "Dungeon_normalsmall"; use the
		/// constants instead of rebuilding strings.
		/// </summary>
		public const string Dungeon_normal_small_boss = "Dungeon_normalsmall";
		public const string Dungeon_normal_boss = "Dungeon_normalboss";
		public const string Dungeon_elite = "Dungeon_elite";
		public const string Dungeon_eliteboss = "Dungeon_eliteboss";
		
		public static string Dungeon_normal_select
		{
			// Built on each read; "Dungeon_normal" gives "Dungeon_normal_Select".
			get { return Dungeon_normal + Selected_suffix; }
		}
		
		public static string Dungeon_normal_small_boss_select
		{
			get { return Dungeon_normal_small_boss + Selected_suffix; }
		}
		
		public static string Dungeon_normal_boss_select
		{
			get { return Dungeon_normal_boss + Selected_suffix; }
		}
		
		public static string Dungeon_elite_select
		{
			get { return Dungeon_elite + Selected_suffix; }
		}
		
		public static string Dungeon_eliteboss_select
		{
			get { return Dungeon_eliteboss + Selected_suffix; }
		}
		
		public const string Selected_suffix = "_Select";
		
		public const string Dungeon_altas_package = "res/atlas_dungeonchoose";
	}
}
