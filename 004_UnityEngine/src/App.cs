/// <summary>The running game as a whole.</summary>
public static class App
{
    /// <summary>Starts over from the login screen (the login scene drops the player's session).</summary>
    public static void ReStart()
    {
        SingletonTemplate<MySceneManager>.Inst().LoadScene(SceneType.Login);
    }
}
