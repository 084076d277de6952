using UnityEngine;

/// <summary>The game's scenes, built in code as Unity's scene files would hold them.</summary>
public static partial class Scenes
{
    public static void Register()
    {
        Host.RegisterScene(0, "Home", Home);
        Host.RegisterScene(1, null, SinglePlayer);
        Host.RegisterScene(2, null, Online);
        Host.RegisterScene(3, "BluetoothGame", BluetoothGame);
    }

    static void Home()
    {
        GameObject camera = Assets.Object("Main Camera", typeof(Camera), typeof(AudioSource), typeof(global::Home));
        camera.transform.position = new Vector3(0, 0, -10);
        Assets.Object("AdMenu", typeof(AdMenu));
    }
}
