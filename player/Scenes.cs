// How each scene that the code loads by name is put together: the part of the Unity scene files that the host plays.
using UnityEngine;

public static partial class Scenes
{
	public static void RegisterAll()
	{
		Engine.RegisterScene("Main Menu", BuildMainMenu);
		Engine.RegisterScene("Loading", BuildLoading);
		Engine.RegisterScene("Inbetweens", BuildInbetweens);
		foreach (string world in Worlds) Engine.RegisterScene(world, () => BuildWorld(world));
	}
}
