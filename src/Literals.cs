/*
 * Holds shared string names for scenes, tags, objects, shaders and a resource folder, so scripts
 * compare against one spelling. They are static fields rather than constants, so any script could
 * reassign them.
 */
using UnityEngine;

public class Literals
{	

	#region Static Constants

	#region SCENES
	public static string SCENE_MENU = "Menu";
	public static string SCENE_GAMEPLAY = "Gameplay";
	#endregion

	#region TAGS
	public static string TAG_PLAYER = "Player";
	/// <summary>
	/// EventListner.UserInput only reacts to colliders with exactly this tag.
	/// </summary>
	public static string TAG_BUTTON = "Button";
	public static string TAG_EVENTLISTNER = "EventListner";
	#endregion

	#region NAMES
	public static string NAME_BUTTON_PARENT = "_parentButton";
	#endregion

	#region SHADERS WITH TRANSPARENT SUPPORT
	public static string NAME_SHADER_DRATEVEX_DIFFUSE = "Dratevex/Diffuse";
	public static string NAME_SHADER_DRATEVEX_TRANSPARENT_DIFFUSE = "Dratevex/TransparentDiffuse";
	#endregion

	#region FilePaths
	public static string DIR_BUTTONS = "Assets/__GameStuff/_Materials/Resources/_Buttons/";
	#endregion

	#endregion

}
