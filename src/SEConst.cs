/*
 * Holds string constants naming background-music tracks and sound effects, so other code can refer
 * to them by field rather than by literal text. The class has no state or methods; because every
 * member is const, referencing code copies each string at compile time, so editing a value needs
 * that code rebuilt.
 */
using UnityEngine;

/// <summary>
/// Not static, so it can be instantiated, but instances carry nothing; members are read as
/// SEConst.Name.
/// </summary>
public class SEConst
{
	//BGMloop
	public const string BGM1 = "BGM192_take2";
	/// <summary>
	/// For the music entries the field names differ from their values, so renaming a field does not
	/// change the string it stands for.
	/// </summary>
	public const string BGM_SP = "s_SP_dungeon";
	public const string BGM_BATTLE = "s_SP_battle";//戦闘開始直後のBGM_SP停止のタイミングがずれるから再生しても使用しないほうがいい
	public const string BGM_END = "s_END";
	//SE
	public const string s_SP_OK = "s_SP_OK ";
	public const string s_SP_cl = "s_SP_cl ";
	public const string s_SP_cursor = "s_SP_cursor ";
	public const string s_SP_damage = "s_SP_damage ";
	public const string s_SP_escape = "s_SP_escape ";
	public const string s_SP_start = "s_SP_start ";
	public const string s_SP_hole = "s_SP_hole";
	public const string s_SP_ban = "s_SP_ban";
	public const string s_scream = "s_scream";
	public const string s_damage = "s_damage";
	public const string s_dead = "s_dead";
	public const string s_exclam = "s_exclam";
	public const string s_x = "s_x";
	public const string s_set = "s_set";
	public const string s_STstart = "s_STstart";

	/// <summary>
	/// From here the values repeat the field names verbatim; combined names such as s_cl6_7_11 or
	/// s_go3_12 are single entries, not ranges, and must be used exactly as written.
	/// </summary>
	public const string s_thunder = "s_thunder";
	public const string s_balloon = "s_balloon";
	public const string s_booo = "s_booo";
	public const string s_boss = "s_boss";
	public const string s_camera = "s_camera";
	public const string s_cat = "s_cat";
	public const string s_cl1 = "s_cl1";
	public const string s_cl2 = "s_cl2";
	public const string s_cl3 = "s_cl3";
	public const string s_cl4 = "s_cl4";
	public const string s_cl5 = "s_cl5";
	public const string s_cl6_7_11 = "s_cl6_7_11";
	public const string s_cl8 = "s_cl8";
	public const string s_cl9 = "s_cl9";
	public const string s_cl10 = "s_cl10";
	public const string s_cl12 = "s_cl12";
	public const string s_close = "s_close";
	public const string s_dog = "s_dog";
	public const string s_dont_open = "s_dont_open";
	public const string s_door_open = "s_door_open";
	public const string s_escape = "s_escape";
	public const string s_get = "s_get";
	public const string s_go1_4 = "s_go1_4";
	public const string s_go2 = "s_go2";
	public const string s_go3_12 = "s_go3_12";
	public const string s_go5 = "s_go5";
	public const string s_go6_8 = "s_go6_8";
	public const string s_go7 = "s_go7";
	public const string s_go9 = "s_go9";
	public const string s_go10 = "s_go10";
	public const string s_go11 = "s_go11";
	public const string s_hummer = "s_hummer";
	public const string s_key_drop = "s_key_drop";
	public const string s_locker = "s_locker";
	public const string s_mat = "s_mat";
	public const string s_mouse = "s_mouse";
	public const string s_OK = "s_OK";
	public const string s_open = "s_open";
	public const string s_poster = "s_poster";
	public const string s_rain = "s_rain";
	public const string s_rock = "s_rock";
	public const string s_rod = "s_rod";
	/// <summary>
	/// The s_ani entries are listed out of numeric order, with s_ani10 first; declaration order has
	/// no effect on const fields.
	/// </summary>
	public const string s_ani10 = "s_ani10";
	public const string s_ani1 = "s_ani1";
	public const string s_ani2 = "s_ani2";
	public const string s_ani3_4 = "s_ani3_4";
	public const string s_ani5_6 = "s_ani5_6";
	public const string s_ani7 = "s_ani7";
	public const string s_ani8 = "s_ani8";
	public const string s_ani9 = "s_ani9";
	public const string s_guitar = "s_guitar";
	public const string s_TV = "s_TV";
	public const string s_pond = "s_pond";
}
