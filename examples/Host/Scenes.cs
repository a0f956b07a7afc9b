using UnityEngine;

// The three scenes and the Resources assets, registered with the engine stand-in.
public static class Scenes
{
    // once per Engine.Reset (tests call Engine.Reset() then RegisterAll())
    public static void RegisterAll()
    {
        Build.Clear();
        PlayAssets.Register();
        StartSceneBuilder.RegisterAssets();
        Engine.RegisterScene("StartScene", StartSceneBuilder.Build);
        Engine.RegisterScene("GamePlay", PlaySceneBuilder.BuildGamePlay);
        Engine.RegisterScene("Tutorial", PlaySceneBuilder.BuildTutorial);
    }
}
